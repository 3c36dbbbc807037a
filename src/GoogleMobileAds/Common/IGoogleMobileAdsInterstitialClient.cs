using GoogleMobileAds.Api;

using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required for the precompiler build target
    /// Android, iOS, or a default no-op class will be instantiated as needed.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Check IsLoaded before ShowInterstitial, since a LoadAd request may not have finished.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
