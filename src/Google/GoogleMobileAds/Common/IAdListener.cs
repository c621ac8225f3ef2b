namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for handling events related to ads.
    /// </summary>
    internal interface IAdListener
    {
        // Methods intended to be hooked up with delegates:
        /// <summary>
        /// Clients can call this to notify us of when an ad has loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Clients can call this to notify us of ad failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Clients can call this to notify us when an ad has opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Clients can call this to notify us when an ad has closed.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Clients can call this to notify us when an ad has been closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Clients can call this to notify us when an ad has left
        /// the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
