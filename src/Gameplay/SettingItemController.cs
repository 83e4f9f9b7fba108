/*
 * Drives one tick-box setting chosen by settingItemType. Start shows the stored value. Each click
 * flips the tick, copies its new state into GameData (auto dice, auto pawn select) or Config
 * (sound, vibrate), and logs it to analytics. The auto settings are also pushed to every
 * user-controlled PlayerController.
 */
using UnityEngine;

namespace Gameplay
{
	public class SettingItemController : ButtonController
	{
		public enum SettingItemType { AutoDice, AutoSelectPawn, Sound, Vibrate };

		public SettingItemType settingItemType;
		public GameObject tick;

		// Use this for initialization
		void Start()
		{
			// Stays false if settingItemType matches no case, which leaves the tick hidden.
			bool b = false;
			switch (settingItemType)
			{
				case SettingItemType.AutoDice:
					b = Singleton<GameData>.Instance.AutoDice;
					break;
				case SettingItemType.AutoSelectPawn:
					b = Singleton<GameData>.Instance.AutoSelectPawn;
					break;
				case SettingItemType.Sound:
					b = Singleton<Config>.Instance.IsSoundOn;
					break;
				case SettingItemType.Vibrate:
					b = Singleton<Config>.Instance.IsVibrateOn;
					break;
			}

			tick.SetActive(b);
		}

		public override void OnClick()
		{
			base.OnClick();
			// Flip first: every handler below reads tick.activeSelf as the new value.
			tick.SetActive(!tick.activeSelf);

			switch (settingItemType)
			{
				case SettingItemType.AutoDice:
					OnClickAutoDice();
					break;
				case SettingItemType.AutoSelectPawn:
					OnClickAutoSelectPawn();
					break;
				case SettingItemType.Sound:
					OnClickSound();
					break;
				case SettingItemType.Vibrate:
					OnClickVibrate();
					break;
			}
		}

		void OnClickAutoDice()
		{
			Singleton<GameData>.Instance.AutoDice = tick.activeSelf;
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_AUTO_DICE", Singleton<GameData>.Instance.AutoDice.ToString());
			// Only User players change; CPU and None players keep their own flags. When the dicing
			// button is active, Diccing is called once for each user player found.
			foreach (PlayerController pc in SingletonMonoBehaviour<PlayerManager>.Instance.playerControllers)
			{
				if (pc.startSpaceStatus == StartSpaceStatus.User)
				{
					pc.autoRollTheDice = Singleton<GameData>.Instance.AutoDice;
					if (SingletonMonoBehaviour<DiccingButtonController>.Instance.active)
					{
						SingletonMonoBehaviour<DiceManager>.Instance.Diccing();
					}
				}
			}
		}

		void OnClickAutoSelectPawn()
		{
			// Unlike sound and vibrate, this value is kept in GameData and is not written to
			// PlayerPrefs here.
			Singleton<GameData>.Instance.AutoSelectPawn = tick.activeSelf;
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_AUTO_PAWN_SELECT", Singleton<GameData>.Instance.AutoSelectPawn.ToString());
			foreach (PlayerController pc in SingletonMonoBehaviour<PlayerManager>.Instance.playerControllers)
			{
				if (pc.startSpaceStatus == StartSpaceStatus.User)
				{
					pc.autoSelectPawn = Singleton<GameData>.Instance.AutoSelectPawn;
				}
			}
			if (SingletonMonoBehaviour<DiceManager>.Instance.dicesMovedToCenter)
			{

			}
		}

		void OnClickSound()
		{
			// Goes through Config's setter, which also saves the value to PlayerPrefs.
			Singleton<Config>.Instance.IsSoundOn = tick.activeSelf;
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_SOUND_CHANGE", Singleton<Config>.Instance.IsSoundOn.ToString());
		}

		void OnClickVibrate()
		{
			Singleton<Config>.Instance.IsVibrateOn = tick.activeSelf;
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_VIBRATE_CHANGE", Singleton<Config>.Instance.IsVibrateOn.ToString());
		}
	}
}
