/*
 * Shows a modal message built from a prefab and runs a callback when one of its two buttons is
 * pressed. Show loads the Alert prefab named "AlertCanvas" from Resources, makes a copy of it and
 * passes all arguments to Init. The copy then waits for a button to call OnClose or OnSecondary,
 * and each of these runs its stored callback and destroys the alert.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Alert : MonoBehaviour
{
  [SerializeField]
  private Text headerText;
  [SerializeField]
  private Text contentText;
  [SerializeField]
  private Text buttonText;
  [SerializeField]
  private Text secondaryButtonText;

  private UnityAction onCloseClick;
  private UnityAction onSecondaryClick;

  public void Init(
    string header,
    string content,
    string button,
    string secondaryButton = null,
    UnityAction onClose = null,
    UnityAction onSecondary = null) {

    headerText.text = header;
    contentText.text = content;
    buttonText.text = button;
    if (secondaryButton != null) {
      secondaryButtonText.text = secondaryButton;
      // The secondary button appears only when a label is given. Its Text sits on a child of the
      // button object, so the parent is the object that gets activated.
      secondaryButtonText.transform.parent.gameObject.SetActive(true);
    }
    if (onSecondary != null) {
      onSecondaryClick += onSecondary;
    }
    if (onClose != null) {
      onCloseClick += onClose;
    }

  }

  public static void Show(
    string header,
    string content,
    string button,
    string secondaryButton = null,
    UnityAction onClose = null,
    UnityAction onSecondary = null) {

    var alertCanvas = Resources.Load<Alert>("AlertCanvas");
    var alert = GameObject.Instantiate<Alert>(alertCanvas);
    alert.Init(
      header: header,
      content: content,
      button: button,
      secondaryButton: secondaryButton,
      onClose: onClose,
      onSecondary: onSecondary);
  }

  public void OnClose() {
    // This is null when no callback was passed, and the alert is destroyed either way.
    if (onCloseClick != null)
      onCloseClick();
    Destroy(gameObject);
  }
  
  public void OnSecondary() {
    if (onSecondaryClick != null)
      onSecondaryClick();
    Destroy(gameObject);
  }

  void Update() {
    
  }
}
