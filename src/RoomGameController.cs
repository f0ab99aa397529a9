/*
 * Opens either the mini games or the low-energy panel depending on happiness, and offers a
 * rewarded ad that adds 100 happiness and records the action.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class RoomGameController : MonoBehaviour
{
    public GameObject miniGamesPanel;
    public GameObject lowEnergyPanel;
    public FloatVariable happyVariable;
    public AdsManager adsManager;
    public ActionManager actionManager;

    public void OpenMiniGamesPanel()
    {
        // At 20 or less the low-energy panel opens instead; for example 20 blocks the games while
        // 20.5 opens them.
        if(happyVariable <= 20)
        {
            lowEnergyPanel.SetActive(true);
        }
        else
        {
            miniGamesPanel.SetActive(true);
        }
    }
    
    public void CloseMiniGamesPanel()
    {
        miniGamesPanel.SetActive(false);
    }

    public void CloseLowEnergyPanel()
    {
        lowEnergyPanel.SetActive(false);
    }

    public void LoadAd()
    {
        adsManager.ShowRewardedAd(Rewarded);
    }

    private void Rewarded(Reward odul)
    {
        // The reward moves the player straight from the low-energy panel into the games.
        lowEnergyPanel.SetActive(false);
        miniGamesPanel.SetActive(true);
        happyVariable.Value += 100;
        
        actionManager.SaveAction("FillHappinessAds");
    }
}
