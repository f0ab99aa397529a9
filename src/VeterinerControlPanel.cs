/*
 * Shows a rewarded ad and hides the vet panel. When the reward arrives, it opens the follow-up
 * panel, stamps the vet-control time with the current timestamp, and saves the action.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class VeterinerControlPanel : MonoBehaviour
{
    public DoubleVariable vetControlTimestamp;
    public AdsManager adsManager;
    public ActionManager actionManager;

    public void LoadAd()
    {
        adsManager.ShowRewardedAd(Rewarded, null);
        ButtonControl.instance.VeterinerPanel.SetActive(false);
    }

    void Rewarded(Reward odul)
    {
        ButtonControl.instance.VeterinerSonPanel.SetActive(true);
        vetControlTimestamp.Value = Timestamp.Now;
        actionManager.SaveAction("VetControl", null);
    }
}
