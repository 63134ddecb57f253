namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates the native ad template types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CUstom Native Template
        /// </summary>
        CustomTemplate,
    }
}
