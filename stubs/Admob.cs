// Stand-in for the Google Mobile Ads network: no ad is fetched or drawn; it keeps what was shown.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Banner, interstitial and rewarded video. A video always plays to its end, then rewards.
    /// </summary>
    public class Admob
    {
        public bool bannerShown;
        public int interstitials;
        public int videos;

        public void ShowBanner()
        {
            bannerShown = true;
        }

        public void HideBanner()
        {
            bannerShown = false;
        }

        public void ShowInterstitial(Action onClosed)
        {
            interstitials++;
            onClosed?.Invoke();
        }

        public void ShowRewardedVideo(Action onRewarded)
        {
            videos++;
            onRewarded();
        }
    }
}
