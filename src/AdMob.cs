/*
 * Keeps one ad object alive across scene loads and drives a banner and an interstitial through the
 * GoogleMobileAds client interfaces. In Awake, the first copy becomes Instance, survives loads and
 * requests an interstitial at once; later copies destroy their own object. ReloadNormalBanner
 * throws away any earlier banner before it creates, loads and shows a new one.
 * ShowInterstitialBanner shows the interstitial only when it is loaded, then always requests a
 * fresh one.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMob : MonoBehaviour {
	public static AdMob Instance;

	public string bannerUnitId;
	public string interstitialUnitId;
	public AdPosition bannerPosition = AdPosition.Bottom;

	private IGoogleMobileAdsBannerClient banner;
	private IGoogleMobileAdsInterstitialClient interstitial;

	void Awake(){
		// One AdMob lasts across scenes; copies from reloaded scenes destroy themselves.
		if(Instance){
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(this);
		RequestInterstitial();
	}

	public void ReloadNormalBanner(){
		if(banner!=null){
			banner.DestroyBannerView();
		}
		banner = new BannerClient();
		banner.CreateBannerView(bannerUnitId, AdSize.Banner, bannerPosition);
		banner.LoadAd(new AdRequest());
		banner.ShowBannerView();
	}

	public void ShowInterstitialBanner(){
		if(interstitial.IsLoaded()){
			interstitial.ShowInterstitial();
		}
		RequestInterstitial();
	}

	private void RequestInterstitial(){
		if(interstitial!=null){
			interstitial.DestroyInterstitial();
		}
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest());
	}
}
