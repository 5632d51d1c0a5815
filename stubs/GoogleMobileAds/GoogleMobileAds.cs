// Plain stand-in for the Google Mobile Ads service: it serves no real ad. Each view keeps its
// state and prints what a player would see.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {}
}

namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;

	internal class BannerClient : IGoogleMobileAdsBannerClient {
		string unitId;
		AdPosition position;
		bool loaded, shown;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position){
			unitId = adUnitId;
			this.position = position;
		}

		/// <summary>
		/// Loading succeeds at once whenever a unit id was set, unlike the real SDK, which fetches
		/// an ad over the network and finishes later.
		/// </summary>
		public void LoadAd(AdRequest request){ loaded = unitId != null; }

		public void ShowBannerView(){
			if(loaded && !shown){
				shown = true;
				Engine.Log("banner " + unitId + " shown at " + position);
			}
		}

		public void HideBannerView(){
			if(shown){
				shown = false;
				Engine.Log("banner hidden");
			}
		}

		public void DestroyBannerView(){
			HideBannerView();
			unitId = null;
			loaded = false;
		}
	}

	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		string unitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId){ unitId = adUnitId; }
		public void LoadAd(AdRequest request){ loaded = unitId != null; }
		public bool IsLoaded(){ return loaded; }

		public void ShowInterstitial(){
			if(loaded){
				loaded = false;
				Engine.Log("interstitial " + unitId + " shown");
			}
		}

		public void DestroyInterstitial(){
			unitId = null;
			loaded = false;
		}
	}
}
