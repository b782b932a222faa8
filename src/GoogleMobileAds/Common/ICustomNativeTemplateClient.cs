using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    #region NativeTemplate client

    // Common Ads interface responsible for passing through method calls relating to custom native template ads.
    public interface ICustomNativeTemplateClient
    {
        // Gets the unique identifier of the native template.
        string GetTemplateId();

        // Get an image for the image asset of with the key provided.
        byte[] GetImageByteArray(string key);

        // Returns a list of available asset keys.
        List<string> GetAvailableAssetNames();

        // Get a string representation of the asset with the key provided.
        string GetText(string key);

        // Calls CustomNativeAd.PerformClick for ad implementation to perform click action.
        void PerformClick(string assetName);

        // Records an impression for the ad.
        void RecordImpression();
    }
    #endregion
}
