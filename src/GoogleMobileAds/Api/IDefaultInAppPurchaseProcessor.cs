namespace GoogleMobileAds.Api
{
    // Methods that default in-app purchase processors must implement.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Processes a completed in-app purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Checks validity of the purchase built for the specified SKU.
        bool IsValidPurchase(string sku);

        // The public key of the purchaser's application.
        string AndroidPublicKey { get; }
    }
}
