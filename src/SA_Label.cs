/*
 * The getter reads the first TextMesh under this object, and the setter writes to every one so
 * several meshes stay in step. With no mesh, the getter returns empty and the setter does nothing.
 */
using UnityEngine;

public class SA_Label : MonoBehaviour {

	public string text{
		get{
			if (this.gameObject==null) {
				return string.Empty;
			}

			TextMesh l = gameObject.GetComponentInChildren<TextMesh>();
			if(l!=null) {
				return l.text;
			} else {
			   return string.Empty;
			}
		}

		set{
			if (this.gameObject==null) {
				return;
			}

			TextMesh[] textMeshes = gameObject.GetComponentsInChildren<TextMesh>();

			foreach (TextMesh e in textMeshes) {
				if (e != null) {
					e.text = value;
				}
			}
		}
	}
}
