namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of native ad to load.
    /// </summary>
    //
    // Only CustomTemplate is included in this enum because Unity does not support any native ad formats
    // other than Custom.
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native ad type.
        /// </summary>
        CustomTemplate
    }
}
