namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position a banner ad is shown on-screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The values are explicit, so reordering the members does not change their numbers.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
