/*
 * Contract for reading a custom native template ad. It gives the template id, the asset names, and
 * text or image bytes by asset key, and it reports clicks on an asset and impressions.
 */
using System.Collections.Generic;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
