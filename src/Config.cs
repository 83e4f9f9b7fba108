/*
 * Keeps sound and vibrate switches in PlayerPrefs and a screen-ratio scale computed at
 * construction; the property setters save each change at once.
 */
using UnityEngine;

public class Config : Singleton<Config>
{

	#region Private Variables
	bool isSoundOn;
	bool isVibrateOn;
	float gameScale;
	#endregion

	#region Public Properties
	public bool IsSoundOn
	{
		get
		{
			return isSoundOn;
		}
		set
		{
			isSoundOn = value;
			WriteSound(value);
		}
	}
	public bool IsVibrateOn
	{
		get
		{
			return isVibrateOn;
		}
		set
		{
			isVibrateOn = value;
			WriteVibrate(value);
		}
	}
	#endregion

	#region Class
	public Config()
	{
		ReadConfigData();
		// Computed only here, e.g. 1080x1920 gives 0.5625/0.5625 = 1 and 1080x2160 gives
		// 0.5/0.5625 ≈ 0.889.
		gameScale = (float)Screen.width / (float)Screen.height / 0.5625f;
	}
	#endregion

	#region File Reading/Writing
	void ReadConfigData()
	{
		// Goes through the setters, so a missing key defaults to on and is written back; any
		// stored value above 0 reads as on.
		if (PlayerPrefs.HasKey("sound"))
		{
			int value = PlayerPrefs.GetInt("sound");
			IsSoundOn = (value > 0 ? true : false);
		}
		else
		{
			IsSoundOn = true;
		}

		if (PlayerPrefs.HasKey("vibrate"))
		{
			int value = PlayerPrefs.GetInt("vibrate");
			IsVibrateOn = (value > 0 ? true : false);
		}
		else
		{
			IsVibrateOn = true;
		}
	}

	void WriteSound(bool sound)
	{
		PlayerPrefs.SetInt("sound", sound ? 1 : 0);
	}

	void WriteVibrate(bool vibrate)
	{
		PlayerPrefs.SetInt("vibrate", vibrate ? 1 : 0);
	}

	public float GetGameScale()
	{
		return gameScale;
	}
	#endregion
}
