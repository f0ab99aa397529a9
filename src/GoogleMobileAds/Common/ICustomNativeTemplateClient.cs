using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Controls a single instance of a custom native template ad.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template id of the templated used for the ad.
        string GetTemplateId();

        // Returns the image resource as a byte array
        byte[] GetImageByteArray(string key);

        // Returns all assets in the ad.
        List<string> GetAvailableAssetNames();

        // Returns the string for the key requested.
        string GetText(string key);

        // Register a click on the named asset.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
