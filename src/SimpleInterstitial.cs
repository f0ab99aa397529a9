/*
 * Prepares one interstitial per enable and shows it on enable or disable as flagged.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SimpleInterstitial : MonoBehaviour
{
    public AdsManager adsManager;
    public AdUnit unit;
    public bool showOnEnable;
    public bool showOnDisable;

    private void OnEnable()
    {
        // Creating the ad here starts its load early, so later ShowIfLoaded calls have something
        // to show.
        adsManager.LoadInterstitialAd(unit);
        if (showOnEnable)
            ShowIfLoaded();
    }

    public void ShowIfLoaded()
    {
        adsManager.ShowInterstitialAdIfLoaded(unit);
    }

    private void OnDisable()
    {
        if (showOnDisable)
            ShowIfLoaded();
    }
}
