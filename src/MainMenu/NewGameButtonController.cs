/*
 * On click, logs an event, swaps from the first menu panel to the second, hides the banner and
 * flags the next game as new. Escape in MainMenuManager reverses the panel swap.
 */
using UnityEngine;
using Gameplay;

namespace MainMenu{
	public class NewGameButtonController : ButtonController
	{
	    public override void OnClick()
	    {
	        base.OnClick();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU","ACTION_NEWGAME_CLICK","CLICK");
			SingletonMonoBehaviour<CanvasController>.Instance.group2.SetActive(true);
			SingletonMonoBehaviour<CanvasController>.Instance.group1.SetActive(false);
			Admob.AdmobManager.Instance.HideBanner();
			Singleton<GameData>.Instance.IsNewGame = true;
	    }

	}
}
