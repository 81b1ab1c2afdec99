using System.Collections.Generic;

// This is an internal interface for CustonNativeTemplate client.
// It is implemented in both Unity Editor platform and device specific platforms.
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for one loaded template ad. Assets are read by name, either as text or as
    /// image bytes.
    /// </summary>
    interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
