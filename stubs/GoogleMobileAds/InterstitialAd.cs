// Stand-in for the AdMob SDK's interstitial ad. There is no network: a load serves a blank ad
// at once; with no viewer to wait for, Show closes it as soon as it is shown.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private string m_AdUnitId;
        private bool m_Loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string _adUnitId)
        {
            m_AdUnitId = _adUnitId;
        }

        public void LoadAd(AdRequest _request)
        {
            m_Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            if (m_Loaded)
            {
                Console.WriteLine("ad shown: " + m_AdUnitId);
                m_Loaded = false;
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            m_Loaded = false;
        }
    }
}
