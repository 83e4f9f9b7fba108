/*
 * Scales the object so its screen width becomes XMaxSize percent of the screen width. This runs at
 * Awake and, unless calulateStartOnly is set, on every physics step.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour
{
	public bool scaleDownOnly;
	public bool calulateStartOnly;
	
	public float XMaxSize = 10f;

	void Awake ()
	{
		Calculate();
	}

	void FixedUpdate ()
	{
		if( !calulateStartOnly )
			Calculate();
	}


	public void Calculate ()
	{
		Rect bounds = PreviewScreenUtil.getObjectBounds (this.gameObject);
		float XMaxSizeByPercentage = (Screen.width / 100f) * XMaxSize;

		// E.g. a 1000px screen with XMaxSize 10 gives 100px; with scaleDownOnly, a 50px object is
		// left alone, while a 200px one is halved.
		if(bounds.width < XMaxSizeByPercentage && scaleDownOnly)
			return;

		float scaleRatio = XMaxSizeByPercentage/bounds.width;

		transform.localScale = transform.localScale * scaleRatio;
	}
}
