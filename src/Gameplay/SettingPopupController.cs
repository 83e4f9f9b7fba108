/*
 * Sets the GameData speed to 0 while the popup is open and restores the saved speed on close.
 */
using UnityEngine;

namespace Gameplay
{
	public class SettingPopupController : PopupController
	{
		float beforeSpeed;

		public override void Open()
		{
			base.Open();
			gameObject.SetActive(true);
			// Opening twice without closing would save 0 here, and closing before any open
			// restores the default 0.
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
