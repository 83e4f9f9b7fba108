using UnityEngine;

public class Pause : MonoBehaviour {

	public bool isPause = false;
	public GameObject tick;
	public void OnClick()
	{
		isPause = !isPause;
		tick.SetActive(isPause);
		// Toggles between 1 and 0. A different starting timeScale, such as 0.5, stays at 0.5.
		Time.timeScale = 1 - Time.timeScale; 
	}
}
