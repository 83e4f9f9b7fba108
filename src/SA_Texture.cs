/*
 * Copies the renderer's material in Awake, and the texture property then reads and sets the main
 * texture on that copy.
 */
using UnityEngine;

public class SA_Texture : MonoBehaviour {

	void Awake() {
		GetComponent<Renderer>().material = new Material(GetComponent<Renderer>().material);
	}



	public Texture texture {
		get {
			return GetComponent<Renderer>().material.mainTexture;
		}

		set {
			GetComponent<Renderer>().material.mainTexture = value;
		}
	}
}
