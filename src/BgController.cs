/*
 * Picks the background sprite once at start from the device's local hour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BgController : MonoBehaviour {

	[SerializeField]
	private Image bg;
	[SerializeField]
	private Sprite dayImage;
	[SerializeField]
	private Sprite nightImage;



	// Use this for initialization
	void Start () {
		SetImageFollowDay();
	}

	
	void SetImageFollowDay () {
		int hour =  DateTime.Now.Hour;
		// Night is hours 19 to 23 and 0 to 5, while hours 6 and 18 both count as day.
		if (hour > 18 || hour < 6) {
			bg.sprite =  nightImage ;
		}else {
			bg.sprite = dayImage;
		}
	}
}
