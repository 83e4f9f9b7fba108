using UnityEngine;

public class Pause : MonoBehaviour {

	public bool isPause = false;
	public GameObject tick;
	public void OnClick()
	{
		isPause = !isPause;
		tick.SetActive(isPause);
		// Stops time, then restarts it at the match's speed.
		Time.timeScale = isPause ? 0 : Singleton<Gameplay.GameData>.Instance.Speed;
	}
}
