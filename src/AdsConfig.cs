/*
 * Holds the app id and one UnitDictionary per ad format, and each time the asset is enabled it
 * sets every format's testUnitId to a fixed test id.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Ads/Config")]
public class AdsConfig : ScriptableObject
{
    public string appId;

    public UnitDictionary banner;
    public UnitDictionary interstitial;
    public UnitDictionary rewarded;
    public UnitDictionary native;

    private void OnEnable()
    {
        banner.testUnitId = "ca-app-pub-3940256099942544/6300978111";
        interstitial.testUnitId = "ca-app-pub-3940256099942544/1033173712";
        rewarded.testUnitId = "ca-app-pub-3940256099942544/5224354917";
        native.testUnitId = "ca-app-pub-3940256099942544/2247696110";
    }
}
