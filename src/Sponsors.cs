/*
 * Button handlers: one loads the room scene, and the other opens a sponsor web page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sponsors : MonoBehaviour
{
    public void LoadRoomGameScene()
    {
        SceneManager.LoadScene("RoomGame");
    }

    public void YardimlarinDokumleri()
    {
        Application.OpenURL("http://sponsor.example/food-support/");
    }
}
