// Stand-ins for the AdMob SDK's request, size, position and native ad types: only what the
// game and the SDK's own files name.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Center
    }

    public class CustomNativeTemplateAd
    {
    }
}
