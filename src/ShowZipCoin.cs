using UnityEngine;
using UnityEngine.UI;

public class ShowZipCoin : MonoBehaviour
{
    int coin;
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
              coin = ZipZipGameController.instance.ZipCoin; 
            text.text = coin.ToString();
        }
        
        
    }
}
