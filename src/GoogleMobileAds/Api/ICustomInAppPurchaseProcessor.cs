namespace GoogleMobileAds.Api
{
    // Methods that custom in-app purchase processors must implement.
    public interface ICustomInAppPurchaseProcessor
    {
        // Processes a custom in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
