/*
 * Copies the controller's slicedFood into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowSlicedFood : MonoBehaviour
{
    Text text;
    int sliced;

    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        sliced = NinjaGameController.instance.slicedFood;
        text.text = sliced.ToString();
    }
}
