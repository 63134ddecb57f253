using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interfaces clients of GoogleMobileAD.CustomNativeTemplateAd use to interact
    // with it.
    internal interface ICustomNativeTemplateClient
    {
        // Retrieves the id of the custom native ad template.
        string GetTemplateId();

        // Gets the specified image asset as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets a list of assets that are available.
        List<string> GetAvailableAssetNames();

        // Gets the specified textual asset.
        string GetText(string key);

        // Simulates a click on the specified template asset.
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the underlying native ad.
        /// </summary>
        void RecordImpression();
    }
}
