namespace GoogleMobileAds.Api
{
    // Specifies the type of native ad you want for DFP.
    public enum NativeAdType
    {
        /// <summary>
        /// Specifies a native ad built with Dynamic Native project assets.
        /// </summary>
        CustomTemplate,
    }
}
