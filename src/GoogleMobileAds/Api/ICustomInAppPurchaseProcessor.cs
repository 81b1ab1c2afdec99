namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to process in-app purchases of your own products. 
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets this object's in-app purchase product identifier. This value could be 
        /// set one of two ways: if this purchase is associated with a standard in-app 
        /// product, it will be the SKU at checkout type call. Otherwise, if the
        /// purchase is coming from the developer's store, it will be the developer's
        /// internal product identifier.
        /// </summary>
        /// <value>The in-app purchase's product identifier for this purchase.</value>
        string ProductId { get; }

        /// <summary>
        /// Use this method to log the conclusion from your product purchase
        /// pipeline.
        /// </summary>
        /// <param name="resolution">A PurchaseResolutionType code.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// A processor that may receive non-standard, developer-implemented, platform
    /// store purchase callbacks. 
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This callback may be fired if you register an
        /// <see cref="InAppPurchaseEventHandler{TEventArgs}"/> to some ad object and, rather than using 
        /// the Default In-App Purchasing product pipeline, direct the user to a 
        /// custom store closure. This method may be fired if the user successfully 
        /// completes a purchase request in our WebView, or if the user republishes a 
        /// cached purchase request after relaunching the application. 
        ///
        /// This callback may also precipitate if the user performs AndroidManifest 
        /// <a href="https://developer.android.com/training/in-app-billing/purchase-iab-products.html">
        /// recommended in-app billing purchase procedures.</a> 
        ///
        /// Implement monetization on Android: 
        /// <a href="https://developer.android.com/google/play/billing/billing_overview.html">
        /// Google Play Billing Overview.</a>
        ///
        /// You should notify DFP of a purchase success or failure with a call to the
        /// ICustomInAppPurchase.RecordResolution() method.
        ///
        /// </summary>
        /// <param name="purchase">A custom in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
