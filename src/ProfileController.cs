/*
 * Button handlers that each replace the current scene with one named scene, or open a fixed web
 * page in the system browser.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProfileController : MonoBehaviour
{
    public void LoadRoomGameScene()
    {
        SceneManager.LoadScene("RoomGame");
    }
    
    public void LoadProfileScene()
    {
        SceneManager.LoadScene("Profile");
    }

    public void LoadAchievementScene()
    {
        SceneManager.LoadScene("Achievements");
    }

    public void LoadLeaderboard()
    {
        SceneManager.LoadScene("Leaderboard");
    }

    public void LoadSetupScene()
    {
        SceneManager.LoadScene("Setup");
    }

    /// <summary>
    /// Opens a privacy policy page; the call returns nothing about whether it opened.
    /// </summary>
    public void GizlilikSozlesmesi()
    {
        Application.OpenURL("http://studio.example/privacy-policy/");
    }
    
    /// <summary>
    /// The three follow handlers each open a fixed social profile page.
    /// </summary>
    public void InstagramFollow()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }

    public void FacebookFollow()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void TwitterFollow()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
}
