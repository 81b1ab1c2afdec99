namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A code representting the conclusion of this custom purchase's product pipeline.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The user failed to complete the intended purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// In-app purchase succeeded. 
        /// </summary>
        Success,

        /// <summary>
        /// The user cancelled the purchase.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product is invalid.
        /// </summary>
        InvalidProduct
    }
}
