/*
 * Base click: marks the ad user active, then plays the click sound.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
	public virtual void OnClick()
	{
		Admob.AdmobManager.Instance.SetUserActive();
		UISoundManager.Instance.Click();
	}
}
