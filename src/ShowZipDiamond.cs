using UnityEngine;
using UnityEngine.UI;

public class ShowZipDiamond : MonoBehaviour
{
    int diamond;
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>(); 
    }

    // Update is called once per frame
    void Update()
    {
        // The label is only written when a Text was found on this object.
        if (text != null)
        {
              diamond = ZipZipGameController.instance.ZipDiamond; 
            text.text = diamond.ToString();
        }

      
    }
}
