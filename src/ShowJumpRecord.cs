using UnityEngine;
using UnityEngine.UI;
public class ShowJumpRecord : MonoBehaviour
{
    int record;
    Text text;
    public StringVariable best;
    
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>(); 
    }

    // Update is called once per frame
    void Update()
    {
        record = ZipZipGameController.instance.ZipJumpRecord;
        // best is the format pattern and {0} receives the record. Both are reread every frame.
        text.text = string.Format(best, record.ToString());
    }
}
