/*
 * Platform contract for a native express ad view. The view is created for an ad unit and size,
 * placed either at a preset position or at x and y coordinates. It can then be loaded, shown,
 * hidden and destroyed, and raises the same lifecycle events as an interstitial.
 */
using System;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                                       GoogleMobileAds.Api.AdPosition position);
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                                       int x, int y);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
