using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    // The kinds of native ads that the AdLoader is capable of requesting.
    public enum NativeAdType
    {
        // A native ad template whose format is defined by the implementing client.
        CustomTemplate
    }
}
