// Stand-in for the AdMob SDK's banner view. There is no network: a load serves a blank ad at
// once, and Show and Hide only keep whether the banner is shown.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private bool m_Shown = true;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string _adUnitId, AdSize _adSize, AdPosition _position)
        {
        }

        public void LoadAd(AdRequest _request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            m_Shown = true;
        }

        public void Hide()
        {
            m_Shown = false;
        }

        public bool IsShown()
        {
            return m_Shown;
        }
    }
}
