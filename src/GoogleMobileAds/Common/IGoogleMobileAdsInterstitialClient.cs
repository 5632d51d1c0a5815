namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // This is the interface that is implemented for any platform (Android, iOS, etc) that
    // exposes the native ad calls to Unity.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Requests an ad for the interstitial.
        void LoadAd(AdRequest request);

        // Determines whether the interstitial has finished loading.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
