namespace GoogleMobileAds.Common
{
    // Common Ads interface responsible for passing through method calls relating to MobileAds.
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether the app pauses on iOS when it is sent to the background.
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
