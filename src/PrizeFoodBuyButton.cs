/*
 * Hooks the SpriteButton on the same object so that a click calls ButtonControl's
 * RoomKitchenPetshopScene.
 */
using UnityEngine;
using UnityEngine.UI;
public class PrizeFoodBuyButton : MonoBehaviour
{
    private SpriteButton button;

    private void Start()
    {
        button = GetComponent<SpriteButton>();
        button.onClick += OnClick;

    }

    void OnClick()
    {
        ButtonControl.instance.RoomKitchenPetshopScene();
    }
}
