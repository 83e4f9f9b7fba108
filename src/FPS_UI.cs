/*
 * Once a second, shows the rate of the current frame and the lowest rate seen so far, which starts
 * at 60.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS_UI : MonoBehaviour {

	public Text currentFPS;
	public Text minFPS;

	float min = 60;
	void Start () {
		InvokeRepeating("UpdateFPS",1,1);

	}

	void UpdateFPS()
	{
		float fps = 1/Time.deltaTime;

		if(fps < min) min = fps;

		currentFPS.text = "Current FPS: "+(int)fps;
		minFPS.text = "Min FPS: "+(int)min;
	}
}
