namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender passed in an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
