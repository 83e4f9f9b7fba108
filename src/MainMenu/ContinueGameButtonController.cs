/*
 * Shows the continue button only when saved game data can be read. On click it marks the game as
 * neither new nor over, shows the loading object and loads the gameplay scene.
 */
using UnityEngine;

namespace MainMenu{
public class ContinueGameButtonController : ButtonController {

	private bool canContinue;
	// Use this for initialization
	void Awake () {
		// Read once in Awake, so a failed read hides the button for the rest of this scene.
		canContinue = Singleton<SaveGameManager>.Instance.ReadGameData() ;

		if (canContinue) {
			CanContinue();
		} else {
			CannotContinue();
		}
	}

	public override void OnClick ()
	{
		base.OnClick ();
		if (canContinue) {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU","ACTION_CONTINUE_CLICK","CLICK");
			Continue ();
		}
	}

	void Continue () {
		Singleton<Gameplay.GameData>.Instance.IsNewGame = false;
		SingletonMonoBehaviour<MainMenuManager>.Instance.loading.SetActive (true);
		Singleton<Gameplay.GameData>.Instance.IsGameOver = false;
	
		Application.LoadLevel ("Gameplay");
		UISoundManager.Instance.Click();
		Admob.AdmobManager.Instance.ShowBotBanner();
	}

	void CannotContinue () {
		gameObject.SetActive (false);
	}

	void CanContinue () {
		gameObject.SetActive (true);
	}
}
}
