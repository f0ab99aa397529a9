/*
 * Switches between the sign-up, login and welcome panels, leaving one of the three active after
 * each call, and loads the room or character-selection scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Membership : MonoBehaviour
{
    public GameObject uyeOlPanel;
    public GameObject girisYapPanel;
    public GameObject karsilamaPanel;
    public void UyeOlPanel()
    {
        uyeOlPanel.SetActive(true);
        girisYapPanel.SetActive(false);
        karsilamaPanel.SetActive(false);
    }

    public void GirisYapPanel()
    {
        uyeOlPanel.SetActive(false);
        girisYapPanel.SetActive(true);
        karsilamaPanel.SetActive(false);
    }
    public void KarsilamaPanel()
    {
        uyeOlPanel.SetActive(false);
        girisYapPanel.SetActive(false);
        karsilamaPanel.SetActive(true);
    }

    public void MainScene()
    {
        SceneManager.LoadScene("RoomGame");
    }

    public void CharacterSelect()
    {
        SceneManager.LoadScene("SelectCharacter");
    }
    
}
