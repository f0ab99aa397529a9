/*
 * Copies the controller's ninjaCoin into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNinjaCoin : MonoBehaviour
{
    int coin;
    Text text;


    void Start()
    {
        text = GetComponent<Text>();
    }

    
    void Update()
    {
        coin = NinjaGameController.instance.ninjaCoin;
        text.text = coin.ToString();
    }
}
