using UnityEngine;
using UnityEngine.UI;

public class ZipZipCronometer : MonoBehaviour
{
    Text cronometerText;
    public float time = 5;
    public bool timeIsOver;

    // Start is called before the first frame update
    void Start()
    {
        cronometerText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Stops below 0.5, the point where "f0" shows 0. For example, 0.49 displays as "0".
        if (timeIsOver == false)
        {
            time -= Time.deltaTime;
        }

        cronometerText.text = time.ToString("f0");

        if (time < 0.5f)
        {
            timeIsOver = true;
        }

    }
}
