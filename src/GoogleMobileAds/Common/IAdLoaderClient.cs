using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for Adloader clients.
    // This interface gets implemented by Mobile specific implementation.
    public interface IAdLoaderClient
    {
        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the NativeADLoader loads a native custom template ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads the ad with a request.
        void LoadAd(AdRequest request);
    }
}
