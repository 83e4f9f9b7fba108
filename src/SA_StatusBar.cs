/*
 * Writes the same text to the title and shadow meshes. The static property looks up the first
 * SA_StatusBar in the scene on each access; with none, it returns empty or skips the write.
 */
using UnityEngine;

public class SA_StatusBar : MonoBehaviour {

	public TextMesh title;
	public TextMesh shadow;

	public void SetText(string text) {
		title.text = text;
		shadow.text = text;
	}


	public static string text {
		get {
			SA_StatusBar aStatusBar = FindObjectOfType(typeof(SA_StatusBar)) as SA_StatusBar;
			if(aStatusBar!=null) {
				return aStatusBar.title.text;
			} else {
				return string.Empty;
			}
		}

		set {
			SA_StatusBar aStatusBar = FindObjectOfType(typeof(SA_StatusBar)) as SA_StatusBar;
			if (aStatusBar==null) {
				return;
			}

			aStatusBar.SetText(value);
		}
	}
}
