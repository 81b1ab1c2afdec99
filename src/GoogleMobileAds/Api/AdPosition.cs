namespace GoogleMobileAds.Api
{
    // Specify where on the screen the ad is placed. This value is used in
    // conjunction with the BannerView constructor and determines the position
    // of the BannerView.
    public enum AdPosition
    {
        /// <summary>
        /// Integer values follow declaration order, so reordering the members changes what each
        /// stored number means.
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
