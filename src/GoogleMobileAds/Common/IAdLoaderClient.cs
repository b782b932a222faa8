using System;

namespace GoogleMobileAds.Common
{
    // Common Ads interface for loading an ad.
    public interface IAdLoaderClient
    {
        // Occurs when the current ad exposes a template which the user qualifies for.
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Occurs when the ad loader failed to receive a native ad.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Tells the client to load an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
