/*
 * Shows one of two panels at a time, with a label naming the visible one, and can load the
 * RoomGame scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PetshopRoomGame : MonoBehaviour
{

    public GameObject tirmalamaPanel;
    public GameObject tarakPanel;
    public Text CurrentPanelName;
    
    // Start is called before the first frame update
    void Start()
    {
        // Start opens the same panel as SelectTirmalama, so the panel and the label agree from the
        // first frame.
        tirmalamaPanel.SetActive(true);
        tarakPanel.SetActive(false);
        CurrentPanelName.text = "Tırmalama Tahtası";
    }

    public void SelectTirmalama()
    {
        tirmalamaPanel.SetActive(true);
        tarakPanel.SetActive(false);
        CurrentPanelName.text = "Tırmalama Tahtası";
    }
    public void SelectTarak()
    {
        tirmalamaPanel.SetActive(false);
        tarakPanel.SetActive(true);
        CurrentPanelName.text = "Tarama Tarağı";
    }

    /// <summary>
    /// Loads RoomGame, replacing the current scene.
    /// </summary>
    public void LoadRoomGameScene()
    {
        SceneManager.LoadScene("RoomGame");
    }
}
