/*
 * Holds the UI button handlers for the room screens. Each scene method loads a fixed scene by
 * name, and the panel methods show or hide panel objects assigned in the inspector. Start
 * publishes the component through the static instance and hides the pati puan panel, matching
 * patiPuanActived. That flag then tracks the panel for the toggle in PatiPuanAlControl.
 * ChangeScene loads whatever name is set in sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started in the scene. If
    /// several copies exist, the last one started wins.
    /// </summary>
    public static ButtonControl instance;
    public GameObject gamesPanel;
    public GameObject PatiPuanAlPanel;
    public GameObject DiamondAlPanel;
    public GameObject LevelUpPanel;
    public GameObject VeterinerPanel;
    public GameObject VeterinerSonPanel;
    public string sceneName;
    public bool patiPuanActived;


    void Start()
    {
        instance = this;
        PatiPuanAlPanel.SetActive(false);
        patiPuanActived = false;
    }


    public void ChangeScene()
    {
        // The name typed in the inspector must match a scene in the build settings.
        SceneManager.LoadScene(sceneName);
    }

    //SCENE TRANSFER
    public void RoomGamePetshopScene(){
        SceneManager.LoadScene("PetShop-RoomGame");
    }



    public void RoomBathPetshopScene(){
        SceneManager.LoadScene("PetShop-RoomBath");
    }

    public void RoomKitchenPetshopScene(){
        SceneManager.LoadScene("PetShop-Kitchen");
    }
    public void RoomToiletScene(){
        SceneManager.LoadScene("RoomToilet");
    }

    public void RoomBedScene(){
        SceneManager.LoadScene("RoomBed");
    }

    public void LoadProfileScene(){
         SceneManager.LoadScene("Profile");
    }

    public void LoadSponsorsScene() {
      SceneManager.LoadScene("SponsorScene");
    }

    public void LoadStoreScene(){
        SceneManager.LoadScene("PetShop-Store");
    }

    public void RoomGameScene(){
        SceneManager.LoadScene("RoomGame");
    }

    public void RoomBathScene(){
        SceneManager.LoadScene("RoomBath");
    }

    public void RoomKitchenScene(){
        SceneManager.LoadScene("RoomKitchen");
    }

    public void LevelListScene(){
        SceneManager.LoadScene("LevelList");
    }

    public void ZipZipGame(){
        SceneManager.LoadScene("ZipZipGame");
    }

    public void FoodNinjaGame(){
        SceneManager.LoadScene("NinjaGame");
    }

    public void OpenGamePanel()
    {
        gamesPanel.SetActive(true);
    }

    public void CloseGamePanel()
    {
        gamesPanel.SetActive(false);
    }

    //GRAND PANEL FUNCTION


    public void PatiPuanAlControl()
    {
        // The toggle follows the flag, not the panel's real state, so the flag and the panel must
        // stay in step. Start sets both to hidden.
        if (patiPuanActived == false)
        {
            PatiPuanAlPanel.SetActive(true);
            patiPuanActived = true;
        }
        else
        {
            PatiPuanAlPanel.SetActive(false);
            patiPuanActived = false;
        }
    }

    public void BuyDiamondPanel()
    {
        DiamondAlPanel.SetActive(true);
    }

    public void CloseBuyDiamondPanel()
    {
        DiamondAlPanel.SetActive(false);
    }



    public void CloseLevelUpPanel()
    {
        LevelUpPanel.SetActive(false);
    }

    public void OpenVeterinerPanel()
    {
        VeterinerPanel.SetActive(true);
    }
    public void CloseVeterinerPanel()
    {
        VeterinerPanel.SetActive(false);
    }

    public void CloseVeterinerSonPanel()
    {
        VeterinerSonPanel.SetActive(false);
    }
}
