/*
 * Sets the camera's orthographic size or field of view once at Start, scaled by the screen's
 * height/width divided by 0.5625 (9/16). A 16:9 landscape screen keeps the authored values, and
 * relatively taller screens widen the view.
 */
using UnityEngine;

public class CameraMultiPlatform : MonoBehaviour {

	public bool isOrthographic = false;
	private float ratio;
	// Use this for initialization
	void Start () {
		ratio = (float)Screen.height / (float)Screen.width;
		ratio = ratio / 0.5625f;

		Camera cam = GetComponent<Camera>();

		if(isOrthographic)
		{
			float currentSize = cam.orthographicSize;
			cam.orthographicSize = CameraOrthographicSizeCalculator(currentSize);
		}
		else
		{
			float currentField = cam.fieldOfView;
			cam.fieldOfView = CameraPerspectiveFieldCalculator(currentField);
		}
	}

	float CameraOrthographicSizeCalculator(float currentSize)
	{
		float newSize = currentSize * ratio;
		return newSize;
	}

	float CameraPerspectiveFieldCalculator(float currentField)
	{
		// Scales the tangent of the half-angle, not the angle itself; e.g. 60° on a 4:3 landscape
		// screen (ratio 1.333) gives 2·atan(0.577·1.333) ≈ 75.2°.
		float tang = Mathf.Tan(0.5f * Mathf.Deg2Rad * currentField);
		
		return 2.0f * 
			Mathf.Atan(tang * ratio) * 
			Mathf.Rad2Deg;
	}
}
