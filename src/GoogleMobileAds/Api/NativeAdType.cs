/*
 * Holds a single native ad type value, CustomTemplate.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
