/*
 * Moves a GameObject or Transform to one of nine screen anchors, optionally inset by a pixel
 * offset, using a given camera or Camera.main. Every overload forwards to DoScreenPlacement. That
 * method builds a screen point, converts it to world space at the target's current depth and
 * assigns it as the position.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
	public static void ScreenPlacement( this GameObject target, ScreenPosition position){
		DoScreenPlacement( target.transform, position, Vector2.zero, Camera.main );
	}
	
	public static void ScreenPlacement( this GameObject target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement( target.transform, position, Vector2.zero, renderingCamera );
	}
	
	public static void ScreenPlacement( this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement( target.transform, position, pixelsFromEdge, Camera.main );
	}
	
	public static void ScreenPlacement( this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement( target.transform, position, pixelsFromEdge, renderingCamera );
	}
	
	public static void ScreenPlacement( this Transform target, ScreenPosition position){
		DoScreenPlacement( target.transform, position, Vector2.zero, Camera.main );
	}
	
	public static void ScreenPlacement( this Transform target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement( target.transform, position, Vector2.zero, renderingCamera );
	}
	
	public static void ScreenPlacement( this Transform target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement( target.transform, position, pixelsFromEdge, Camera.main );
	}
	
	public static void ScreenPlacement( this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement( target.transform, position, pixelsFromEdge, renderingCamera );
	}
	
	
	static void DoScreenPlacement( this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		// If position matches no case, this zero vector is kept and the target moves to the world
		// origin.
		Vector3 final = Vector3.zero;
		// ScreenToWorldPoint takes z as the distance in front of the camera. Camera z -10 with
		// target z 0 gives 10, so the target keeps its depth for a camera facing along +z.
		float distance = -renderingCamera.transform.position.z + target.position.z;

		// The offset is inset from the edges: x counts inward from the left or right edge and is
		// added for the middle column; y counts down from the top, down from mid-height, or up
		// from the bottom. E.g. 1920×1080 with (20,30) and UpperRight uses screen point (1900,
		// 1050).
		switch( position ){
		case ScreenPosition.UpperLeft:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.UpperMiddle:
			// Screen.width/2 is integer division, so odd widths round down.
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width/2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.UpperRight:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.Left:	
			final = renderingCamera.ScreenToWorldPoint( new Vector3( pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.Middle:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width/2 + pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.Right:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width - pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.LowerLeft:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( pixelsFromEdge.x, pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.LowerMiddle:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width/2 + pixelsFromEdge.x, pixelsFromEdge.y, distance ) );
			break;
		
		case ScreenPosition.LowerRight:
			final = renderingCamera.ScreenToWorldPoint( new Vector3( Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, distance ) );
			break;
		}
		
		target.transform.position = final;
	}
}
