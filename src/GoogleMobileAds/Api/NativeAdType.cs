/*
 * Native ad kinds in the ads API; a custom template is the only kind.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    };
}
