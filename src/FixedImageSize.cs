using UnityEngine;

/// <summary>
/// Auto scale this sprite to match definded pixelsize
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class FixedImageSize : MonoBehaviour
{
	[Header("Size by pixel")]
	public Vector2	size = Vector2.one*100;

	Vector2 originSize = Vector2.zero;

	public void OnDrawGizmosSelected ()
	{
		// Runs in the editor whenever the object is selected.
		Progress ();
	}

	[ContextMenu("Set native size")]
	public void SetNativeSize()
	{
		transform.localScale = Vector2.one;

		this.size = GetComponent<SpriteRenderer>().bounds.size * 100;
	}

	private Vector2 GetOriginSize ()
	{
		return GetComponent<SpriteRenderer>().bounds.size; 
	}

	private void Progress ()
	{
		// Measured once, at unit scale as in SetNativeSize. Later runs reuse that value.
		if( originSize == Vector2.zero )
		{
			transform.localScale = Vector2.one;
			originSize = GetOriginSize();
		}

		// Size is in pixels at 100 pixels per unit. A sprite 2 units wide with size.x 100 gets
		// scale 0.5.
		float x = ( size.x / originSize.x ) /100;
		float y = ( size.y / originSize.y ) /100;

		transform.localScale = new Vector2(x,y);
	}
}
