/*
 * Initializes the ads runtime through a client chosen when the class loads: the static field calls
 * GetMobileAdsClient, which finds a factory type in Assembly-CSharp by reflection and invokes its
 * static MobileAdsInstance method. Initialize then passes the app id to that client.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        private static readonly IMobileAdsClient client = GetMobileAdsClient();

        public static void Initialize(string appId)
        {
            client.Initialize(appId);
        }

        private static IMobileAdsClient GetMobileAdsClient()
        {
            Type ct = Type.GetType("GoogleMobileAds.GoogleMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo mi = ct.GetMethod("MobileAdsInstance",
                BindingFlags.Public | BindingFlags.Static);
            return (IMobileAdsClient) mi.Invoke(null, null);
        }
    }
}
