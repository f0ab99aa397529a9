/*
 * Writes the application version, prefixed with a label, into this object's UI Text once at start.
 */
using UnityEngine;

public class ShowAppVersion : MonoBehaviour
{

    UnityEngine.UI.Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<UnityEngine.UI.Text>();
        text.text = "Version " + Application.version;
    }

}
