using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Read-only access to one loaded custom template ad. Assets are looked up by string key, and
    /// GetAvailableAssetNames lists the valid keys.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id for the custom native template ad.
        string GetTemplateId();

        // Returns an image byte array for a specified key.
        byte[] GetImageByteArray(string key);

        // Returns a list of strings naming the assets in this ad.
        List<string> GetAvailableAssetNames();

        // Returns the string value of the asset specified by key.
        string GetText(string key);

        // Simulates a click on the asset specified by assetName.
        void PerformClick(string assetName);

        // Records that this ad received an impression.
        void RecordImpression();
    }
}
