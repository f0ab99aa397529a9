/*
 * Offers the standard food for a rewarded ad through public methods with no input hookup of their
 * own. They open or close the prompt and sponsored panels, and LoadAd's reward sets the food state
 * to 4, shows the sponsored panel and records the action.
 */
using UnityEngine;
//Bu script veterineri acabilmek icin var
public class VeterinerFoodButton : MonoBehaviour
{
    public FeedStandardFood fsf;
    public AdsManager adsManager;
    public GameObject earnStandartFoodPanel;
    public GameObject StandartFoodSponsoredPanel;
    public ActionManager actionManager;
    public void OpenStandartFoodPanel()
    {
        earnStandartFoodPanel.SetActive(true);
    }
    public void CloseStandartFoodPanel()
    {
        earnStandartFoodPanel.SetActive(false);
    }
    public void CloseSponsoredPanel()
    {
        StandartFoodSponsoredPanel.SetActive(false);
    }
    public void LoadAd()
    {
        adsManager.ShowRewardedAd(Rewarded);
        earnStandartFoodPanel.SetActive(false);
    }
    /// <summary>
    /// Unlike VeterinerFood, this handler stores no timestamp.
    /// </summary>
    private void Rewarded(GoogleMobileAds.Api.Reward odul)
    {
        fsf.state.Value = 4;
        StandartFoodSponsoredPanel.SetActive(true);
        actionManager.SaveAction("VetStandardFood");
    }

}
