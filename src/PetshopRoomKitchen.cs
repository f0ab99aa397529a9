/*
 * A button handler that replaces the current scene with RoomKitchen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PetshopRoomKitchen : MonoBehaviour
{
    
    public void LoadKitchenScene()
    {
        SceneManager.LoadScene("RoomKitchen");
    }
}
