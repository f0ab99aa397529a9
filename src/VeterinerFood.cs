/*
 * Offers the vet's standard food for a rewarded ad. A click on the attached SpriteButton opens a
 * prompt panel, and LoadAd hides it and requests the ad. The reward callback sets the food state
 * to 4, shows a sponsored panel, stores the current time and records the action.
 */
using UnityEngine;


public class VeterinerFood : MonoBehaviour
{
    private SpriteButton button;
    public FeedStandardFood fsf;
    public AdsManager adsManager;
    public GameObject earnStandartFoodPanel;
    public GameObject StandartFoodSponsoredPanel;
    public DoubleVariable standardFoodTimestamp;
    public ActionManager actionManager;
    private void Start()
    {
        button = GetComponent<SpriteButton>();
        button.onClick += OpenStandartFoodPanel;
    }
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
        // The prompt is hidden right after the request, whether or not a reward follows.
        earnStandartFoodPanel.SetActive(false);
    }

    private void Rewarded(GoogleMobileAds.Api.Reward odul)
    {
        fsf.state.Value = 4;
        StandartFoodSponsoredPanel.SetActive(true);
        standardFoodTimestamp.Value = (Timestamp.Now);
        actionManager.SaveAction("VetStandardFood");
    }
}
