/*
 * Tests for the ads manager (banner, interstitials, rewarded ads and unit id lookup), the language
 * dropdown, the alert dialog, sprite button events, the fixed-width camera and the Pay example
 * menu. Each test builds assets or scene objects with the Play helpers and checks visible results.
 * Some tests read or write private fields through reflection where there is no public access.
 */
using System.Collections.Generic;
using System.Reflection;
using Facebook.Unity.Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : Play
{
    /// <summary>
    /// Loaded returns IsLoaded for each ad, in argument order.
    /// </summary>
    static bool[] Loaded(params InterstitialAd[] ads) => System.Array.ConvertAll(ads, a => a.IsLoaded());

    [Fact]
    public void BannerTrimsTheCameraInterstitialsShowOnEnableAndDisableAndARewardedAdRewards()
    {
        var unit = Asset<AdUnit>();
        var ads = Ads();
        var first = ads.LoadInterstitialAd(unit);
        var camera = MainCamera();
        var banner = New("Banner");
        Add<SimpleBanner>(banner, b => { b.adsManager = ads; b.unit = unit; });
        Add<SimpleInterstitial>(New("Shop"), i => { i.adsManager = ads; i.unit = unit; i.showOnEnable = true; });
        var leave = New("Leave");
        Add<SimpleInterstitial>(leave, i => { i.adsManager = ads; i.showOnDisable = true; });
        Wake();
        var second = ads.LoadInterstitialAd();
        Assert.True(ads.CreateBanner(unit).IsShown);
        // The interstitial loaded before Wake no longer reports loaded afterwards, while one
        // loaded after Wake does.
        Assert.Equal(new[] { false, true }, Loaded(first, second));
        // While the banner is shown, the camera's top edge is at 1820 instead of the full 1920.
        Assert.Equal(1820f, camera.pixelRect.yMax);

        banner.SetActive(false);
        leave.SetActive(false);
        Assert.False(ads.CreateBanner(unit).IsShown);
        Assert.Equal(1920f, camera.pixelRect.yMax);
        // After the Leave object with showOnDisable is disabled, the second interstitial no longer
        // reports loaded, and a fresh load does.
        Assert.Equal(new[] { false, true }, Loaded(second, ads.LoadInterstitialAd()));
        int rewards = 0;
        // The reward callback has run once by the next line, and a rewarded video is ready again
        // afterwards.
        ads.ShowRewardedAd(r => rewards++);
        Assert.Equal(1, rewards);
        Assert.True(ads.IsRewardedVideoReady());

        ads.Configuration.rewarded[unit] = "rewarded-b";
        string shown = null;
        // Inside the callback, the private loadedRewardedUnitId is read by reflection. This shows
        // that the id mapped for the unit, "rewarded-b", was the one loaded.
        ads.ShowRewardedAd(r => shown = (string)typeof(AdsManager).GetField("loadedRewardedUnitId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads), unit);
        Assert.Equal("rewarded-b", shown);
    }

    [Fact]
    public void UnitIdsFollowTestModeUnitAndDefaultAndAnAdThatNeverLoadsIsGivenUpAfterTenSeconds()
    {
        var (a, unknown) = (Asset<AdUnit>(), Asset<AdUnit>());
        var config = Asset<AdsConfig>(c =>
        {
            c.interstitial.defaultUnitId = "interstitial-unit";
            c.interstitial.units.Add(new UnitIdConfig { unit = a, id = "" });
            c.rewarded.units.Add(new UnitIdConfig { unit = a, id = "rewarded-a" });
        });
        var ads = Asset<AdsManager>(m => m.Configuration = config);
        var video = RewardBasedVideoAd.Instance;
        Assert.False(video.IsLoaded());
        // The default id loads. Unit a, which maps to an empty id, does not load. The unmapped
        // unknown unit loads.
        Assert.Equal(new[] { true, false, true }, Loaded(ads.LoadInterstitialAd(), ads.LoadInterstitialAd(a), ads.LoadInterstitialAd(unknown)));

        int rewards = 0;
        ads.ShowRewardedAd(r => rewards++);
        // The first show waits with no unit, and the later load for a still pays it after the
        // shorter wait. After the longer wait on the second show, the same load pays nothing.
        Frames(9, 1);
        ads.LoadRewardedAd(a);
        Frames();
        Assert.Equal(1, rewards);
        ads.ShowRewardedAd(r => rewards++);
        Frames(11, 1);
        ads.LoadRewardedAd(a);
        Frames();
        Assert.Equal(1, rewards);
        // Showing with unit a, whose rewarded ad was already loaded, pays at once, so the count
        // reaches 2.
        ads.ShowRewardedAd(r => rewards++, a);
        Assert.Equal(2, rewards);

        Assert.False(video.IsLoaded());
        // In test mode, creating the manager loads the rewarded video, and unit a loads an
        // interstitial despite its empty id.
        var test = Asset<AdsManager>(m => { m.Configuration = config; m.testMode = true; });
        Assert.True(video.IsLoaded());
        Assert.True(test.LoadInterstitialAd(a).IsLoaded());
    }

    [Fact]
    public void DropdownListsLanguagesAndChoosingOneTranslatesTheMessage()
    {
        var (en, tr) = (Asset<Language>(l => l.visibleName = "English"), Asset<Language>(l => l.visibleName = "Türkçe"));
        var format = Asset<LocalizedString>(s =>
        {
            s.Value = "E-posta: {0}";
            s.translations.Add(new Translation { language = en, text = "Email: {0}" });
            s.translations.Add(new Translation { language = tr, text = "E-posta: {0}" });
        });
        var manager = Asset<LocalizationManager>(m => { m.languages.AddRange(new[] { en, tr }); m.defaultLanguage = en; m.currentLanguage = tr; m.strings.Add(format); });
        var email = Add<Text>(New("Email"));
        Add<ShowUserEmail>(email.gameObject, s => s.format = format);
        var caption = Add<Text>(New("Caption"));
        var dropdown = Add<Dropdown>(New("Language"), d => d.captionText = caption);
        Add<LanguageDropdown>(dropdown.gameObject, l => l.localizationManager = manager);
        Wake();
        Frames();
        // Options list each language's visibleName in order. The caption starts at the current
        // language. No user is registered, so the email placeholder formats to nothing.
        Assert.Equal(new[] { "English", "Türkçe" }, dropdown.options.ConvertAll(o => o.text));
        Assert.Equal(new[] { "Türkçe", "E-posta: " }, new[] { caption.text, email.text });

        // Choosing option 0 makes English current, and both the caption and the email text are
        // retranslated after one frame.
        dropdown.value = 0;
        Frames();
        Assert.Equal(en, manager.currentLanguage);
        Assert.Equal(new[] { "English", "Email: " }, new[] { caption.text, email.text });
    }

    /// <summary>
    /// Set writes a private Text field of Alert, so the test can wire labels into the prefab.
    /// </summary>
    static void Set(Alert alert, string field, Text text) =>
        typeof(Alert).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(alert, text);

    [Fact]
    public void AlertShowsItsTextsAndClosesThroughEitherButton()
    {
        var canvas = Prefab("AlertCanvas");
        Text Label(string name, GameObject parent) => Add<Text>(New(name, parent: parent));
        var secondary = New("Secondary", parent: canvas);
        // Secondary starts inactive. With no secondary label given, the shown alert has no active
        // Secondary object, so Find returns null.
        secondary.SetActive(false);
        Add<Alert>(canvas, a =>
        {
            Set(a, "headerText", Label("Header", canvas));
            Set(a, "contentText", Label("Content", canvas));
            Set(a, "buttonText", Label("Button", canvas));
            Set(a, "secondaryButtonText", Label("SecondaryLabel", secondary));
        });
        Host.SetResource("AlertCanvas", canvas);
        string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
        var calls = new List<string>();

        Alert.Show("Hata", "Sunucu yok", "Tamam", onClose: () => calls.Add("close"));
        var alert = Object.FindObjectOfType<Alert>();
        Assert.Equal(new[] { "Hata", "Sunucu yok", "Tamam" }, new[] { Shown("Header"), Shown("Content"), Shown("Button") });
        Assert.Null(GameObject.Find("Secondary"));
        // OnClose runs the close callback, and the alert object is gone after one frame.
        alert.OnClose();
        Frames();
        Assert.True(alert == null);

        // Giving a secondary label shows the Secondary button. OnSecondary runs its own callback
        // and closes the alert the same way.
        Alert.Show("Seviye", "Yeni seviye", "Tamam", "Sonra", onSecondary: () => calls.Add("later"));
        alert = Object.FindObjectOfType<Alert>();
        Assert.Equal("Sonra", Shown("SecondaryLabel"));
        alert.OnSecondary();
        Frames();
        Assert.True(alert == null);
        Assert.Equal(new[] { "close", "later" }, calls);
    }

    [Fact]
    public void SpriteButtonClicksOnlyForAPressStartedAndEndedOverIt()
    {
        MainCamera();
        Add<GraphicRaycaster>(New("Canvas"));
        var log = new List<string>();
        var sprite = New("Button");
        Add<BoxCollider2D>(sprite, c => c.size = new Vector2(2, 2));
        var button = Add<SpriteButton>(sprite, b =>
        {
            b.onMouseOver = () => log.Add("over");
            b.onMouseOut = () => log.Add("out");
            b.onMouseDown = () => log.Add("down");
            b.onMouseUp = () => log.Add("up");
            b.onClick = () => log.Add("click");
        });
        Wake();
        void At(float x, bool pressed) { Mouse(x, 0, pressed); Frames(); }

        // Trace: hover gives over. Press gives down. Dragging off gives out and clears mouseDown.
        // Coming back while still pressed gives over and sets mouseDown again. Release gives up
        // and click. The last press starts off the button, so its release over it gives over and
        // up but no click.
        At(0, false);
        At(0, true);
        At(3, true);
        Assert.False(button.mouseDown);
        At(0, true);
        Assert.True(button.mouseDown);
        At(0, false);
        At(3, true);
        At(0, false);
        Assert.Equal(new[] { "over", "down", "out", "over", "up", "click", "out", "over", "up" }, log);
    }

    [Fact]
    public void CameraKeepsItsWidthOnEveryScreen()
    {
        var camera = MainCamera();
        Add<CameraFixedWidth>(camera.gameObject, c => c.width = 5);
        Wake();
        Frames();
        // With width 5 on the default 0.5625 aspect, the orthographic size is 5 / 0.5625 ≈ 8.889.
        // On a square 1440×1440 screen it becomes 5.
        Assert.Equal(5 / 0.5625f, camera.orthographicSize, 4);
        Host.SetScreen(1440, 1440, 320);
        Frames();
        Assert.Equal(5f, camera.orthographicSize);
    }

    [Fact]
    public void PayMenuAnswersACancelledUnpaidResultForTheProduct()
    {
        // The Pay menu type is looked up by name in the assembly that holds AdsManager.
        var pay = (MenuBase)New("Pay").AddComponent(typeof(AdsManager).Assembly.GetType("Facebook.Unity.Example.Pay"));
        Wake();
        Host.TypeInto("Product: ", "mama");
        Host.Press("Call Pay");
        Frames();
        Assert.True(pay.LastResponse.Cancelled);
        // Typing "mama" and pressing Call Pay gives a cancelled response whose raw JSON has that
        // product, quantity 1 and status cancelled.
        Assert.Equal("{\"product\":\"mama\",\"quantity\":1,\"status\":\"cancelled\"}", pay.LastResponse.RawResult);
    }
}
