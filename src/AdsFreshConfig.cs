/*
 * Records in PlayerPrefs how many games were played and which promo ids were clicked. A promo may
 * be shown only once enough plays are recorded, and never again once its id is clicked.
 */
using UnityEngine;

public class AdsFreshConfig : Singleton<AdsFreshConfig> {

	private const string KEY_ADSFRESH_CLICKED = "KEY_ADSFRESH_CLICKED_";
	private const string KEY_PLAY_COUNT = "KEY_PLAY_COUNT";
	
	/// <summary>
	/// With a threshold of 1, a check made before any PlayGameCount call returns false, and after
	/// one call it passes.
	/// </summary>
	private const int numberGamePlayWillShowAds = 1;
	
	
	public bool firstTimePlayGame = true;
	
	
	public void PlayGameCount () {
		int count = PlayerPrefs.GetInt (KEY_PLAY_COUNT, 0);
		count++;
		PlayerPrefs.SetInt (KEY_PLAY_COUNT, count);
	}
	
	public bool CanShowAdsFresh (string id) {
		
		if (PlayerPrefs.HasKey (KEY_ADSFRESH_CLICKED + id))
			return false;
		
		if (PlayerPrefs.GetInt (KEY_PLAY_COUNT, 0) < numberGamePlayWillShowAds) {
			return false;
		}
		
		return true;
	}
	
	public void ClickedAdsFresh (string id) {
		if (!PlayerPrefs.HasKey (KEY_ADSFRESH_CLICKED + id)) {
			// The stored value is never read; only the key's presence matters.
			PlayerPrefs.SetInt(KEY_ADSFRESH_CLICKED + id, 1);
		}
	}
}
