using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Google Mobile Ads client interface for intersitial ad management.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an instance of the native InterstitialAd object.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad using the specified request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns <c>true</c> when an interstitial ad is loaded, otherwise returns <c>false</c>.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Displays the loaded ad if there is any.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
