namespace GoogleMobileAds.Api
{
    // Methods that custom in-app purchase instances must implement.
    public interface ICustomInAppPurchase
    {
        // The unique ID of the in-app purchase product.
        string ProductId { get; }

        // Records the |PurchaseResolutionType| for the purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
