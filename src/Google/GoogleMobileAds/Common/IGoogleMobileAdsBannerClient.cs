using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Google Mobile Ads binding for banner ad management and placement.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates an instance of the native BannerView object.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Make a native ad request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows banner view if is hidden.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides banner view if it is showing.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
