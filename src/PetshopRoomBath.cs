/*
 * Shows one of two panels at a time, with a label naming the visible one, and can load the
 * RoomBath scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PetshopRoomBath : MonoBehaviour
{

    public GameObject sampuanPanel;
    public GameObject tarakPanel;
    public Text CurrentPanelName;
    
    // Start is called before the first frame update
    void Start()
    {
        // Start opens the same panel as SelectSampuan, so the panel and the label match from the
        // first frame.
        sampuanPanel.SetActive(true);
        tarakPanel.SetActive(false);
        CurrentPanelName.text = "Şampuan";
    }

    public void SelectSampuan()
    {
        sampuanPanel.SetActive(true);
        tarakPanel.SetActive(false);
        CurrentPanelName.text = "Şampuan";
    }
    public void SelectTarak()
    {
        sampuanPanel.SetActive(false);
        tarakPanel.SetActive(true);
        CurrentPanelName.text = "Tarama Tarağı";
    }

    /// <summary>
    /// Loads RoomBath, replacing the current scene.
    /// </summary>
    public void LoadRoomGameScene()
    {
        SceneManager.LoadScene("RoomBath");
    }
}
