namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of an Ad view on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// With no explicit values, members number 0 to 6 in order, so inserting one renumbers
        /// every member after it.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
