/*
 * Loads the "RoomGame" scene when LoadMainScene is called, for example from a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMainScene : MonoBehaviour
{
    public void LoadMainScene() {
      SceneManager.LoadScene("RoomGame");
    }
}
