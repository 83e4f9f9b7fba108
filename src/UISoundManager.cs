/*
 * Keeps a single UI sound player: the first instance survives scene loads, and any later copy
 * destroys its own GameObject.
 */
using UnityEngine;

public class UISoundManager : MonoBehaviour {
    public AudioSource click, clickStart;

    public static UISoundManager Instance { get; set; }

	void Awake () {
		if (Instance)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Click () {
		// Plays only when the source is assigned and sound is on.
		if (click && Config.Instance.IsSoundOn) {
			click.Play ();
		}
	}

	public void ClickStart () {
		if (clickStart && Config.Instance.IsSoundOn) {
			clickStart.Play ();
		}
	}
}
