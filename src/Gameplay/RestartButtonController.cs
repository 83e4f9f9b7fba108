/*
 * Resets the game-over, new-game and winner-list state in GameData before reloading the Gameplay
 * scene, so the reloaded scene sees a new game.
 */
using UnityEngine;

namespace Gameplay
{
	public class RestartButtonController : ButtonController {
		public override void OnClick()
		{
			base.OnClick();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_RESTART_CLICK", "CLICK");
			Singleton<GameData>.Instance.IsGameOver = false;
			Singleton<GameData>.Instance.IsNewGame = true;
			Singleton<GameData>.Instance.listPlayerWinNo.Clear();
			Application.LoadLevel("Gameplay");
			UISoundManager.Instance.Click();
		}
	}
}
