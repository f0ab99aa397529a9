namespace GoogleMobileAds.Api
{
    // Represents a position for a banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// A banner positioned at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// A banner positioned at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// A banner positioned at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// A banner positioned at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// A banner positioned at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// A banner positioned at the bottom right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// A banner positioned at the center of the screen.
        /// </summary>
        Center = 6,
    }
}
