using UnityEngine;

/// <summary>
/// The constructor and both methods have empty bodies, so calls do nothing.
/// </summary>
public class VetControlAds : MonoBehaviour
{
    public VetControlAds()
    {
        
    }
    public void ShowVetControlAd()
    {
        
    }
    public void ReklamSonucu(GoogleMobileAds.Api.Reward odul)
    {

    }


}
