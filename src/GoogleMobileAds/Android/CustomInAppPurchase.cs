/*
 * Wraps an Android Java purchase object for the shared purchase interface, forwarding each
 * property read and call to Java by method name.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class CustomInAppPurchase : ICustomInAppPurchase
    {
        private AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase)
        {
            this.purchase = purchase;
        }

        public string ProductId
        {
            get
            {
                return purchase.Call<string>("getProductId");
            }
        }

        public void RecordResolution(PurchaseResolutionType resolution)
        {
            // The enum is cast to int, so Java receives its numeric value.
            purchase.Call("recordResolution", (int) resolution);
        }
    }
}
