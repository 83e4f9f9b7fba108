/*
 * On click, logs an analytics event and opens this game's store listing through a market URL.
 */
using UnityEngine;

public class RateButtonController: ButtonController {

   
        public override void OnClick()
        {
            base.OnClick();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU","ACTION_RATE_CLICK","CLICK");
            Application.OpenURL("market://details?id=com.example.ludo");
        }

}
