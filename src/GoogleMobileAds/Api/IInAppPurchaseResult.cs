namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface for standard platform-processed in-app purchases.
    ///
    /// Receive in-app purchases: https://developer.android.com/google/play/billing/billing_overview.html
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets this object's in-app purchase product identifier. This is the Android[AndroidGraphics] sku.
        /// </summary>
        /// <value>The in-app purchase's product identifier for this purchase.</value>
        string ProductId { get; }

        /// <summary>
        /// Called if the developer verifies a receipt after receiving a valid purchase. This 
        /// method will trigger an InAppPurchase.FinishAsync() operation which marks the purchased 
        /// item as spent (Android) or completed on the platform. We recommend that developers call 
        /// this method in response to their IInAppPurchaseResult.ProductId verifiable checklist.
        /// </summary>
        void FinishPurchase();
    }
}
