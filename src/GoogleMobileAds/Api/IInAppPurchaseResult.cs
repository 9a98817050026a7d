namespace GoogleMobileAds.Api
{
    // Methods that in-app purchases resulting from InAppPurchaseResult implement.
    public interface IInAppPurchaseResult
    {
        // The unique ID of the in-app purchase product.
        string ProductId { get; }

        // Records that the purchased item was consumed.
        void FinishPurchase();
    }
}
