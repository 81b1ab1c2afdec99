namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to process standard, Google Play-supported purchases.
    ///
    /// Google Play Billing Overview https://developer.android.com/google/play/billing/billing_overview.html
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// This callback may be fired if you register an
        /// <see cref="InAppPurchaseEventHandler{TEventArgs}"/> to some ad object, and the user 
        /// receives feedback, or successfully completes, a gift upgrade or in-app purchase 
        /// check-out process. This method may be fired if the user successfully completes a 
        /// purchase request in our WebView, or if the user republishes a cached purchase request 
        /// after relaunching the application.
        ///
        /// This callback may also precipitate if the user performs AndroidManifest 
        /// <a href="https://developer.android.com/training/in-app-billing/purchase-iab-products.html">
        /// recommended in-app billing purchase procedures</a>. 
        ///
        /// You can use the VerifyPurchase() method of the IInAppPurchaseResult object
        /// parameter to verify receipt of a valid, Google Play-recognized purchase.
        ///
        /// Implement ads monetization on Android: 
        /// https://developer.android.com/google/play/billing/billing_overview.html
        ///
        /// Implement gift card purchasing on Android: 
        /// https://developer.android.com/google/play/billing/gifts.html
        /// </summary>
        /// <param name="result">A standard in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// A common handler to provide feedback for both Google Play Store v2 
        /// (managed) and v3 (unmanaged, subscription) In-App Billing sku validation.
        ///
        /// This method is generically called by all of the ad format packages in this 
        /// library in response to a developer's call to CanShowAd. It should be treated as 
        /// Google Mobile Ads' universal sku evaluator. You may return an arbitrary boolean 
        /// value to the GDA API; you are encouraged to establish logic unique to your purchase 
        /// pipeline.
        /// 
        /// If you return false to the system, your product purchase delegate will not be 
        /// called. Therefore, we encourage you to plan this method to return true in all 
        /// cases. When this library calls this method, the sku's due for verification have 
        /// already been validated by Google Play servers.
        ///
        /// https://developer.android.com/google/play/billing/billing_reference.html
        /// </summary>
        /// <param name="sku">An Android[AndroidGraphics] sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Android base64EncodedPublicKey provided by the Google Play Developer 
        /// panel. This is auto-generated and determined by your Google Wallet merchant 
        /// ID and Android package identifier.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
