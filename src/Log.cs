using UnityEngine;

public class Log : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// The Vector2 cast drops z, logging only x and y.
		Debug.Log(gameObject + " :" + (Vector2)transform.position);
		
	}
	
}
