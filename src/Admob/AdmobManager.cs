/*
 * Keeps a single ad controller that survives scene loads and forwards banner and interstitial
 * requests to the Android ad wrapper, but only on Android. Awake destroys any later copy, then
 * initialises the wrapper, shows the top banner and preloads an interstitial. Loading scene index
 * 0 shows the top banner again. ShowInterstitialAd goes through Unity Ads instead, on any
 * platform.
 */
using UnityEngine;

namespace Admob
{
	public class AdmobManager : MonoBehaviour {

		public static AdmobManager Instance{get;set;}

		/// <summary>
		/// Unscaled seconds since the last SetUserActive call; isUserAction starts true so the
		/// first Update zeroes it.
		/// </summary>
		float countTime = 0f;
		bool isUserAction = true;

		public float deadTime = 30f;
		void Update()
		{
			// Unscaled time keeps counting while Time.timeScale is 0.
			countTime += Time.unscaledDeltaTime;

			if(isUserAction)
			{
				isUserAction = false;
				countTime = 0f;
			}

			if(countTime >= deadTime)
			{
				countTime = 0f;
			}
		}

		public void SetUserActive()
		{
			isUserAction = true;
		}

		void Awake()
		{		
			// Unity object truthiness: an existing instance that has been destroyed counts as
			// absent here.
			if(Instance) 
			{
				GameObject.Destroy(gameObject);
				return;
			}
			
			Instance = this;
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.Init();
			}
			ShowTopBanner();
			LoadInterstitialAd();
			DontDestroyOnLoad(gameObject);
		}


		public void LoadInterstitialAd()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.LoadInterstitialAd();
			}
		}

		public void ShowInterstitialAd()
		{
			if (UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			return;
		}
		
		public void ShowTopBanner()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.CreateOrShowBannerTopCenter();
			}
		}

		public void ShowBotBanner()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.CreateOrShowBannerBottomCenter();
			}
		}
		public void HideBanner()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.BannerHide();
			}
		}
		
		public void DestroyAll()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Singleton<AndroidAdmob>.Instance.DestroyAll();
			}
		}
		
		public void OnLevelWasLoaded(int level)
		{
			if(level == 0)
			{
				ShowTopBanner();
			}
		}
	}
}
