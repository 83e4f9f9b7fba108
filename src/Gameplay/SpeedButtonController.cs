/*
 * Cycles the game speed through 1, 2, 3 on each click, stores it in GameData and swaps the button
 * sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class SpeedButtonController : ButtonController {
		float speed;
		#region Serialize Variables
		[SerializeField] Sprite[] sprites;
		#endregion

		#region Private Properties
		float Speed
		{
			get
			{
				return speed;
			}
			set
			{
				speed = value;
			}
		}
		#endregion
		// Use this for initialization
		void Start()
		{
			Speed = Singleton<GameData>.Instance.Speed;
		}

		public override void OnClick()
		{
			// 0 is skipped: 3 becomes 4 % 4 = 0, then 1, which gives sprite index 0; sprites needs
			// three entries.
			Speed = (Speed + 1) % 4;
			if (Speed == 0)
				Speed++;
			Singleton<GameData>.Instance.Speed = Speed;
			GetComponent<Image>().sprite = sprites[(int)speed - 1];
			UISoundManager.Instance.Click();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_SPEED_CLICK", "LABEL_SPEED_" + Speed);
		}
	}
}
