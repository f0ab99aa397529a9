/*
 * Copies the controller's ninjaDiamond into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNinjaDiamond : MonoBehaviour
{
    int diamond;
    Text text;


    void Start()
    {
        text = GetComponent<Text>();
    }

    
    void Update()
    {
        diamond = NinjaGameController.instance.ninjaDiamond;
        text.text = diamond.ToString();
    }
}
