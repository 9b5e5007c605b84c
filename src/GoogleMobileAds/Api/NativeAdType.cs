/*
 * Declares a native ad type enumeration whose only member is CustomTemplate.
 */
namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        CustomTemplate
    }
}
