namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // This is the interface that is implemented for any platform (Android, iOS, etc) that
    // exposes the native ad calls to Unity.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner ad.
        void CreateBannerView(
            string adUnitId, AdSize adSize, AdPosition position);

        // Calls the underlying platform to load the user request.
        void LoadAd(AdRequest request);

        // Hides the banner ad from view.
        void HideBannerView();

        // Shows the ad on the banner view.
        void ShowBannerView();

        // Destroys the banner view. Call this for clean up.
        void DestroyBannerView();
    }
}
