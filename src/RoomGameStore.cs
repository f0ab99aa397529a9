/*
 * Backs the store buttons: one toggles the collar between two sprites and shows the matching
 * price, one shows or hides the glasses, and one loads the RoomGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoomGameStore : MonoBehaviour
{
    public GameObject tasma;
    public GameObject gozluk;
    public Text fiyat;
    /// <summary>
    /// True while the second collar is shown; each TasmayiDegistir call flips it.
    /// </summary>
    public bool tasmaDegis;
    public bool gozlukActive=true;
    public void TasmayiDegistir()
    {
        if (tasmaDegis)
        {
            tasma.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tasma/CatCollar1");
            fiyat.text = "250";
            tasmaDegis = false;
        }
        else
        {
            tasma.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tasma/CatCollar2");
            fiyat.text = "350";    
            tasmaDegis = true;
        }
    }
    public void LoadRoomGameScene()
    {
        SceneManager.LoadScene("RoomGame");
    }

    /// <summary>
    /// Toggles visibility, keeping gozlukActive in step with the glasses' active state.
    /// </summary>
    public void Gozluk()
    {
        if (gozlukActive)
        {
            gozluk.SetActive(false);
            gozlukActive = false;
        }
        else
        {
            gozluk.SetActive(true);
            gozlukActive = true;
        }
    }
}
