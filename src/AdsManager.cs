/*
 * Loads and shows rewarded, banner and interstitial ads as a shared asset, taking unit ids from
 * Configuration per AdUnit and testMode. A null AdUnit selects a default slot kept in its own
 * field, while other units get views kept in dictionaries and created on first use. Rewarded ads
 * all go through the single RewardBasedVideoAd instance: loading records the pending unit id,
 * showing plays at once or waits on a coroutine hosted by SOHelper, and closing reloads the
 * default unit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

[CreateAssetMenu(menuName = "Ads/Manager")]
public class AdsManager : ScriptableObject
{
    public AdsConfig Configuration;
    public bool testMode;

    public List<string> testDevices = new List<string>();

    public bool targetChildren = false;

    /// <summary>
    /// Realtime moment until which a pending rewarded request counts as fresh; LoadRewardedAd sets
    /// it five seconds ahead, and ShowRewardedAd skips a repeat request before then.
    /// </summary>
    private float rewardedVideoRequestTimeout = 0.0f;

    private Dictionary<AdUnit, BannerView> banners = new Dictionary<AdUnit, BannerView>();
    public int bannerWidth = 320;
    public int bannerHeight = 50;
    IEnumerator showRewardedAdCoroutine;
    /// <summary>
    /// Id of the rewarded unit most recently requested, compared in ShowRewardedAd so that an ad
    /// loaded for another unit is not shown.
    /// </summary>
    private string loadedRewardedUnitId;

    private Dictionary<AdUnit, InterstitialAd> interstitials = new Dictionary<AdUnit, InterstitialAd>();

    public delegate void RewardDelegate(Reward odul);
    RewardDelegate rewardDelegate;
    
    /// <summary>
    /// Default-slot banner and interstitial, used when no AdUnit is given.
    /// </summary>
    BannerView banner;
    InterstitialAd interstitial;

    private void Awake()
    {
        MobileAds.Initialize(Configuration.appId);
        LoadRewardedAd();
    }

    private void OnEnable()
    {
        // Keeps the asset, and with it the ads it holds, from being dropped when unused assets are
        // unloaded.
        hideFlags = HideFlags.DontUnloadUnusedAsset;
    }

    public void LoadRewardedAd(AdUnit unit = null)
    {
        if (string.IsNullOrEmpty(Configuration.rewarded.GetId(unit, testMode)))
            return;

        loadedRewardedUnitId = Configuration.rewarded.GetId(unit, testMode);
        RewardBasedVideoAd rewardedAd = RewardBasedVideoAd.Instance;
        // Removing before adding keeps each handler subscribed once on the shared instance,
        // however often this runs.
        rewardedAd.OnAdClosed -= RewardedVideoDelegate;
        rewardedAd.OnAdClosed += RewardedVideoDelegate;

        rewardedAd.OnAdRewarded -= RewardVideo;
        rewardedAd.OnAdRewarded += RewardVideo;


        AdRequest request = CreateAdRequest();
        rewardedAd.LoadAd(request, Configuration.rewarded.GetId(unit, testMode));
        rewardedVideoRequestTimeout = Time.realtimeSinceStartup + 5f;
    }

    private AdRequest CreateAdRequest()
    {
        var request = new AdRequest.Builder();
        // Every request includes the simulator and each listed device as test devices;
        // child-directed tagging is added only when targetChildren is set.
        request.AddTestDevice("SIMULATOR");
        foreach (var testDevice in testDevices)
        {
            request.AddTestDevice(testDevice);
        }
        if (targetChildren)
        {
            request.TagForChildDirectedTreatment(true)
                               .AddExtra("is_designed_for_families", "true");
        }
        return request.Build() ;
    }

    private void RewardedVideoDelegate(object sender, System.EventArgs e)
    {
        // Requests the default unit after any rewarded ad closes, so loadedRewardedUnitId then
        // holds the default id.
        LoadRewardedAd();
    }

    public bool IsRewardedVideoReady()
    {
        return RewardBasedVideoAd.Instance.IsLoaded();
    }

    public void RewardedReklamAl()
    {
        if (RewardBasedVideoAd.Instance.IsLoaded())
            return;

        LoadRewardedAd();
    }

    public void ShowRewardedAd(RewardDelegate onReward, AdUnit unit = null)
    {
        // Only one wait may run; a newer call cancels the earlier one, and its delegate replaces
        // the old one.
        if (showRewardedAdCoroutine != null)
        {
            SOHelper.instance.StopCoroutine(showRewardedAdCoroutine);
            showRewardedAdCoroutine = null;
        }
        rewardDelegate = onReward;

        RewardBasedVideoAd rewardedAd = RewardBasedVideoAd.Instance;
        if (rewardedAd.IsLoaded() && loadedRewardedUnitId == Configuration.rewarded.GetId(unit, testMode))
        {
            rewardedAd.Show();
        }
        else
        {
            // Inside the 5 second window the earlier request for the same unit is awaited rather
            // than repeated.
            if (Time.realtimeSinceStartup >= rewardedVideoRequestTimeout || loadedRewardedUnitId != Configuration.rewarded.GetId(unit, testMode))
                LoadRewardedAd(unit);
            showRewardedAdCoroutine = ShowRewardedAdCoroutine();
            SOHelper.instance.StartCoroutine(showRewardedAdCoroutine);
        }
    }

    IEnumerator ShowRewardedAdCoroutine()
    {
        RewardBasedVideoAd rewardedAd = RewardBasedVideoAd.Instance;
        // Polls once per frame and gives up silently after ten seconds; the delegate stays set, so
        // a later reward still reaches it.
        float timeoutMoment = Time.realtimeSinceStartup + 10f;
        while (!rewardedAd.IsLoaded())
        {
            if (Time.realtimeSinceStartup > timeoutMoment)
                yield break;
            yield return null;
        }
        rewardedAd.Show();
    }

    private void RewardVideo(object sender, Reward reward)
    {
        if (rewardDelegate != null)
            rewardDelegate(reward);
    }

    #region Banner
    public BannerView CreateBanner(AdUnit unit = null)
    {
        // Each slot is created and loaded once and then reused, so hiding a banner that was never
        // shown still creates and loads one.
        if (unit == null && banner == null)
        {
            banner = new BannerView(Configuration.banner.GetId(unit, testMode),
                                     new AdSize(bannerWidth, bannerHeight),
                                     AdPosition.Top);
            banner.LoadAd(CreateAdRequest());
        }
        else if (unit != null && !banners.ContainsKey(unit))
        {
            banners[unit] = new BannerView(Configuration.banner.GetId(unit, testMode),
                                     new AdSize(bannerWidth, bannerHeight),
                                     AdPosition.Top);

            banners[unit].LoadAd(CreateAdRequest());
        }

        return unit == null ? banner : banners[unit];
    }

    public BannerView ShowBanner(AdUnit unit = null)
    {
        var banner = CreateBanner(unit);
        banner.Show();
        return banner;
    }

    public BannerView HideBanner(AdUnit unit = null)
    {
        var banner = CreateBanner(unit);
        banner.Hide();
        return banner;
    }

    void BannerView_OnAdLoaded(object sender, System.EventArgs e)
    {
        (sender as BannerView).Show();
    }

    #endregion


    #region Interstitial
    /// <summary>
    /// Each interstitial is loaded once; after it closes it is destroyed and a fresh one is
    /// requested.
    /// </summary>
    public InterstitialAd LoadInterstitialAd(AdUnit unit = null)
    {
        // The close handler reads the field rather than a captured copy, clears it and calls back
        // in, which builds and loads a fresh default interstitial.
        if (unit == null && interstitial == null)
        {
            interstitial = new InterstitialAd(Configuration.interstitial.GetId(unit, testMode));
            interstitial.LoadAd(CreateAdRequest());

            interstitial.OnAdClosed += (object sender, System.EventArgs e) =>
            {
                interstitial.Destroy();
                interstitial = null;
                LoadInterstitialAd();
            };
        }
        else if (unit != null && !interstitials.ContainsKey(unit))
        {
            interstitials[unit] = new InterstitialAd(Configuration.interstitial.GetId(unit, testMode));
            interstitials[unit].LoadAd(CreateAdRequest());


            interstitials[unit].OnAdClosed += (object sender, System.EventArgs e) =>
            {
                // Removing the entry before recursing lets the ContainsKey check pass, so a new ad
                // is built for the same unit.
                interstitials[unit].Destroy();
                interstitials.Remove(unit);
                LoadInterstitialAd(unit);
            };
        }

        return unit == null ? interstitial : interstitials[unit];
    }

    public InterstitialAd ShowInterstitialAdIfLoaded(AdUnit unit = null)
    {
        var interstitial = LoadInterstitialAd(unit);

        // Only a finished load is shown; otherwise the call just makes sure a request exists.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }

        return interstitial;
    }
    #endregion
}
