// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt): only what AdsManager and the
// plugin's own interfaces in src/GoogleMobileAds call. No ad is fetched or shown: a load with a
// non-empty unit id makes that ad loaded; showing a loaded rewarded video grants its reward and then
// closes it; showing a loaded interstitial closes it; a banner keeps whether it is shown. Nothing
// loads for an empty id.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

            public Builder AddExtra(string key, string value) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class Reward : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) => loaded |= !string.IsNullOrEmpty(adUnitId);

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(adUnitId);

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request) { }

        public void Show() => IsShown = true;

        public void Hide() => IsShown = false;
    }
}
