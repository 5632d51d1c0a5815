namespace GoogleMobileAds.Common
{
    // Listens to all ad-related events.
    internal interface IAdListener
    {
        // Called when an ad is clicked.
        void FireAdOpened();

        // Called when the user is about to return to the application after tapping on an ad.
        void FireAdClosing();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when tapping an ad takes the user out of the application.
        /// </summary>
        void FireAdLeftApplication();

        // Called when an ad is dismissed and the user is being returned to the application.
        void FireAdClosed();

        // Called when an ad request loaded an ad.
        void FireAdLoaded();
    }
}
