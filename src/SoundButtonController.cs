/*
 * Toggles the global sound setting from a button and reports the new state to Google Analytics. It
 * keeps the button's look in step: white with the on icon when sound is on, grey with the off icon
 * when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonController : ButtonController {
    [SerializeField]
    GameObject imageSoundOn, imageSoundOff;
	bool sound;

	void Start () {
		// Runs SetButton on start so the look already matches the current setting before any
		// click.
		SetButton ();
	}
	
	public override void OnClick () {
		base.OnClick ();
		Config.Instance.IsSoundOn = !Config.Instance.IsSoundOn;
		if (Config.Instance.IsSoundOn) {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU", "ACTION_SOUND_CHANGE", "ON");
		} else {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU", "ACTION_SOUND_CHANGE", "OFF");
		}
		SetButton ();
	}

	void SetButton () {
		sound = Config.Instance.IsSoundOn;
		if (sound) {
			GetComponent<Image> ().color = Color.white;
		} else {
			GetComponent<Image> ().color = Color.gray;
		}
		imageSoundOn.SetActive (sound);
		imageSoundOff.SetActive (!sound);
	}
}
