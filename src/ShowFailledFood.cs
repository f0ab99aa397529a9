/*
 * Copies the controller's failedFood into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowFailledFood : MonoBehaviour
{
    Text text;
    int failed;
    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        failed = NinjaGameController.instance.failedFood;
        text.text = failed.ToString();
    }
}
