/*
 * Defines gender values, with Unknown as zero and so the default.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
