/*
 * Logs a home click and loads MainMenu; an interstitial ad is shown only when the time scale is
 * below 1.
 */
using UnityEngine;

namespace Gameplay
{
	public class QuitGameButtonController : ButtonController {
		public override void OnClick()
		{
			base.OnClick();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_HOME_CLICK", "CLICK");
			Application.LoadLevel("MainMenu");
			UISoundManager.Instance.Click();
			if (Time.timeScale < 1)
			{
				Admob.AdmobManager.Instance.ShowInterstitialAd();
			}
		}
	}
}
