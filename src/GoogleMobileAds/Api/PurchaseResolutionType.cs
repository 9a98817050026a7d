namespace GoogleMobileAds.Api
{
    // The possible results of processing an in-app purchase.
    public enum PurchaseResolutionType
    {
        // The Google Play purchase processing failed.
        Failure,

        // The Google Play purchase processing was successful.
        Success,

        // The purchase was cancelled.
        Cancelled,

        // The purchase was invalid.
        InvalidProduct
    };
}
