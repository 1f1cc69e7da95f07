/*
 * Wraps a Java purchase object so managed code can read its product id and report how the purchase
 * was resolved, forwarding each member to a call on that object.
 */
using GoogleMobileAds.Api;

using UnityEngine;

namespace GoogleMobileAds.Android {
    internal class CustomInAppPurchase : ICustomInAppPurchase {
        private AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase) {
            this.purchase = purchase;
        }

        public string ProductId {
            get { return purchase.Call<string>("getProductId"); }
        }

        public void RecordResolution(PurchaseResolutionType resolution) {
            // The enum is sent as its integer value, so both sides must use the same numbering.
            purchase.Call("recordResolution", (int)resolution);
        }
    }
}
