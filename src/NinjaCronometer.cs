/*
 * Counts down from time each frame, shows it with no decimals, and sets timeIsOver once 0.5
 * seconds or less remain; the countdown keeps running below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class NinjaCronometer : MonoBehaviour
{

    Text cronometerText;
    public float time = 5;
    public bool timeIsOver = false;
    void Start()
    {
        cronometerText = GetComponent<Text>();
    }

    
    void Update()
    {
        time -= Time.deltaTime;
        cronometerText.text = time.ToString("f0");
        if (time <= 0.5f){
            timeIsOver = true;
        }
    }
}
