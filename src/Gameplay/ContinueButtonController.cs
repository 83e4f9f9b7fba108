/*
 * Resumes play after a game over. A click clears the game-over flag, passes the turn on and
 * restores Time.timeScale from GameData.Speed.
 */
using UnityEngine;

using Gameplay;

using UnityEngine.Advertisements;



namespace Gameplay

{
	public class ContinueButtonController : ButtonController

	{

		public override void OnClick()

		{

			base.OnClick();



            // This must come before NextPlayer, because PlayerController.TakeTheDice returns early
            // while IsGameOver is set.
            Singleton<GameData>.Instance.IsGameOver = false;



			SingletonMonoBehaviour<PlayerManager>.Instance.NextPlayer();

			Time.timeScale = Singleton<GameData>.Instance.Speed;

		}



		public void Show()

		{

			gameObject.SetActive(true);

		}



		public void Hide()

		{

			gameObject.SetActive(false);

		}

	}

}
