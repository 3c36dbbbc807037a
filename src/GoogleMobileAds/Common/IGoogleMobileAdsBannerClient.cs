using GoogleMobileAds.Api;

using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required for the precompiler build target
    /// Android, iOS, or a default no-op class will be instantiated as needed.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The position is one of the six AdPosition screen anchors.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Takes an AdRequest, the same request type the interstitial client uses.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
