/*
 * On click, logs an analytics event and opens another game's store listing through a market URL.
 */
using UnityEngine;
namespace MainMenu{
	public class MoregameButtonController : ButtonController
	{
	    public override void OnClick()
	    {
	        base.OnClick();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU","ACTION_ROCKET_DEFENSE_CLICK","CLICK");
	        Application.OpenURL("market://details?id=com.example.towerdefense");
	    }	
	}
	
}
