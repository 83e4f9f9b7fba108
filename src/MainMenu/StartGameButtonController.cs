/*
 * Clicking start shows the loading overlay, clears the game-over flag, loads the Gameplay scene,
 * plays a click and shows the bottom banner ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Gameplay;
using Admob;

namespace MainMenu
{
    public class StartGameButtonController : ButtonController{
        public override void OnClick()
        {
            MainMenuManager.Instance.loading.SetActive(true);
            GameData.Instance.IsGameOver = false;
            Application.LoadLevel("Gameplay");
            UISoundManager.Instance.Click();
            AdmobManager.Instance.ShowBotBanner();
        }
    }
}
