/*
 * Pauses the game while the back popup is open. Open stores GameData.Speed and sets it to zero;
 * Close puts the stored value back.
 */
using UnityEngine;

using Gameplay;



namespace Gameplay

{
	public class BackPopupController : PopupController

	{

		private float beforeSpeed;



		public override void Open()

		{

			base.Open();



			gameObject.SetActive(true);



			// beforeSpeed holds the value until Close. It starts at 0, so a Close with no earlier
			// Open sets speed to 0.
			beforeSpeed = Singleton<GameData>.Instance.Speed;

			Singleton<GameData>.Instance.Speed = 0;



			UISoundManager.Instance.Click();

		}



		public override void Close()

		{

			base.Close();



			Singleton<GameData>.Instance.Speed = beforeSpeed;



			gameObject.SetActive(false);



			UISoundManager.Instance.Click();



			Admob.AdmobManager.Instance.SetUserActive();

		}

	}

}
