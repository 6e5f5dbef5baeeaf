/*
 * Defines native ad kinds; CustomTemplate, the only value, is zero and the default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
