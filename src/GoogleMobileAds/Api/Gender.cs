/*
 * Declares three gender values; Unknown is first and so is the default 0.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
