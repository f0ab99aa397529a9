using UnityEngine;
using UnityEngine.UI;
public class ShowJump : MonoBehaviour
{
    int jump;
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        jump = ZipZipGameController.instance.ZipJump; 
    }

    // Update is called once per frame
    void Update()
    {
        // Reread every frame so the label follows the controller's count.
        jump = ZipZipGameController.instance.ZipJump; 
        text.text = jump.ToString();
    }
}
