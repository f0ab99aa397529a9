using UnityEngine;
using UnityEngine.UI;


public class ShowVetControl : MonoBehaviour
{
    public DoubleVariable vetControlTimestamp;
    public double interval = 1.0f;   
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Timestamps are in milliseconds and interval is in seconds. With 1.0 the button returns
        // one second after the last check.
        if (Timestamp.Now - vetControlTimestamp > interval * 1000f)
        {
            GetComponent<Button>().enabled = true;
            GetComponent<Image>().enabled= true;
        }
        else
        {
            GetComponent<Button>().enabled = false;
            GetComponent<Image>().enabled = false;
        }
    }
}
