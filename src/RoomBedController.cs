/*
 * Opens and closes the sleep potion panel and offers a rewarded ad through AdsManager; when the
 * reward arrives the panel closes, sleep rises by 100 and the action is saved.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class RoomBedController : MonoBehaviour
{
    public GameObject sleepPotionPanel;
    public FloatVariable sleepVariable;
    public AdsManager adsManager;
    public ActionManager actionManager;

    public void OpenSleepPotionPanel()
    {
        sleepPotionPanel.SetActive(true);
    }

    public void CloseSleepPotionPanel()
    {
        sleepPotionPanel.SetActive(false);
    }

    public void LoadAd()
    {
        adsManager.ShowRewardedAd(Rewarded);
    }

    private void Rewarded(Reward odul)
    {
        sleepPotionPanel.SetActive(false);
        sleepVariable.Value += 100;

        actionManager.SaveAction("FillSleepAds");
    }
}
