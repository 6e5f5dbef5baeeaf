namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Represents positions used to define where a <c>BannerView</c> should be anchored.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Anchored along the top edge of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Anchored along the bottom edge of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Anchored along the top-left edge of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Anchored along the top-right edge of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Anchored along the bottom-left edge of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Anchored along the bottom-right edge of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Anchored in the center of the screen horizontally.
        /// </summary>
        Center = 6
    }
}
