// Stand-in for the AdMob SDK's client factory, which MobileAds finds by name: its client has
// no SDK to start, so it prints the app id it was started with.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    public class GoogleMobileAdsClientFactory
    {
        public static IMobileAdsClient MobileAdsInstance()
        {
            return new MobileAdsClient();
        }

        private class MobileAdsClient : IMobileAdsClient
        {
            public void Initialize(string _appId)
            {
                Console.WriteLine("admob: initialized " + _appId);
            }
        }
    }
}
