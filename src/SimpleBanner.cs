using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class SimpleBanner : MonoBehaviour
{
    public AdsManager adsManager;
    public AdUnit unit;

    /// <summary>
    /// Shows this unit's banner and trims the camera so the top banner does not cover the scene.
    /// </summary>
    private void OnEnable()
    {
        adsManager.ShowBanner(unit);

        // Shrink the camera's viewport by the banner height
        Rect viewport = Camera.main.pixelRect;
        // Banner height is in density-independent units; at 320 dpi a 50-unit banner takes 100
        // pixels.
        viewport.yMax -= adsManager.bannerHeight * Screen.dpi / 160;
        Camera.main.pixelRect = viewport;
    }
    void BannerView_OnAdLoaded(object sender, System.EventArgs e)
    {

    }



    void OnSceneLoaded(Scene s, LoadSceneMode m)
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
        Destroy(this);
    }

    

    void OnDisable()
    {
        adsManager.HideBanner(unit);

        // Give the banner height back, unless the camera went with the scene
        if (Camera.main == null)
            return;
        Rect viewport = Camera.main.pixelRect;
        viewport.yMax += adsManager.bannerHeight * Screen.dpi / 160;
        Camera.main.pixelRect = viewport;
    }
}
