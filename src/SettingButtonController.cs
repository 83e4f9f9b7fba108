/*
 * Adds a settings-click analytics event on top of the base click handling.
 */
using UnityEngine;
using Admob;
public class SettingButtonController : ButtonController {
	public override void OnClick()
	{
		base.OnClick();
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_SETTING_CLICK", "CLICK");
	}
}
