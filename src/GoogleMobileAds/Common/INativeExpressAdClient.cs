/*
 * Contract for a native express ad view. The view is created with an ad unit id and size, placed
 * at either a preset position or x and y coordinates. It is then loaded with a request, shown,
 * hidden or destroyed, and its events report loading, failure, opening, closing and leaving the
 * app.
 */
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
