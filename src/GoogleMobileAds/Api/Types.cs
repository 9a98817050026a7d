namespace GoogleMobileAds.Api
{
    // The banner ad positions supported by the BannerView.
    public enum AdPosition
    {
        /// <summary>
        /// Preset screen anchors; the create overloads that take x, y place a view anywhere else.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    };

    public enum Gender
    {
        // The user's gender is unknown.
        Unknown,

        // The user's gender is male.
        Male,

        // The user's gender is female.
        Female,
    }
}
