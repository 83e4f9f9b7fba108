/*
 * Wraps the Android ad controller singleton and manages one banner and the interstitial cycle.
 * Init must run before the other calls, since it passes the ad unit IDs and subscribes to the
 * controller's events. The banner field holds the only banner this class creates: the
 * create-or-show methods build it on the first call and afterwards only move and show it.
 * Interstitial events update a readiness flag, and a new ad is loaded after each one closes.
 */
using UnityEngine;
namespace Admob
{
	public class AndroidAdmob : Singleton<AndroidAdmob> {
			private const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
			private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

			private GoogleMobileAdBanner banner ;

			// Flags to check if Interstisials Ad is Ready
			bool isInterstisialsAdReady = false;

		public void Init()
		{
						SA_Singleton<AndroidAdMobController>.Instance.Init (MY_BANNERS_AD_UNIT_ID, MY_INTERSTISIALS_AD_UNIT_ID);
			
						SA_Singleton<AndroidAdMobController>.Instance.OnInterstitialLoaded += OnInterstisialsLoaded;
						SA_Singleton<AndroidAdMobController>.Instance.OnInterstitialOpened += OnInterstisialsOpen;
						SA_Singleton<AndroidAdMobController>.Instance.OnInterstitialClosed += OnInterstisialsClose;

						SA_Singleton<AndroidAdMobController>.Instance.OnAdInAppRequest += OnInAppRequest;
		}

			private void StartInterstitialAd() {
						SA_Singleton<AndroidAdMobController>.Instance.StartInterstitialAd ();
			}

		public void LoadInterstitialAd()
		{
			SA_Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();
		}
		
		public void ShowInterstitialAd()
		{
			SA_Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
		}
			public void CreateOrShowBannerTopCenter() {
				if(banner == null) 
				{
					// A new banner is created at the anchor without a BannerShow call; only an
					// existing banner is repositioned and shown.
					banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
				}
				else
				{
					banner.SetBannerPosition(TextAnchor.UpperCenter);
					BannerShow();
				}
			}
			public void CreateOrShowBannerBottomCenter() {
				if(banner == null) 
				{
					banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
				}
				else
				{
					banner.SetBannerPosition(TextAnchor.LowerCenter);
					BannerShow();
				}
			}
			
			public void BannerHide() {
				if(banner != null) {
					banner.Hide ();
				}
			}

			private void BannerShow() {
				if(banner != null) {
					banner.Show ();
				}
			}

			public void BannerRefresh() {
				if(banner != null) {
					banner.Refresh ();
				}
			}

			public void BannerDestroy() {
				if(banner != null) {
					SA_Singleton<AndroidAdMobController>.Instance.DestroyBanner(banner.id);
					// Clearing the field makes the next create-or-show build a fresh banner.
					banner = null;
				}
			}
			private void OnInterstisialsLoaded() {
						isInterstisialsAdReady = true;
			}
			
			private void OnInterstisialsOpen() {
						isInterstisialsAdReady = false;
			}
			
			private void OnInterstisialsClose() {
						// Requests a replacement interstitial each time one is dismissed.
						LoadInterstitialAd ();
			}
		

			/// <summary>
			/// Shows a popup naming the product, then reports success for every in-app request.
			/// </summary>
			private void OnInAppRequest(string productId) {
						AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + productId + " received");
						SA_Singleton<AndroidAdMobController>.Instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
			}
			public void DestroyAll()
			{
				BannerHide();
			}
		
		}
}
