/*
 * Gender has implicit values 0 to 2 with Unknown as default, and NativeAdType has only
 * CustomTemplate (0).
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
