/*
 * Editor command that spawns an empty child GameObject at each stored path position.
 */
using UnityEngine;

public class TestPathNode : MonoBehaviour {
	[ContextMenu("GenNode")]
	public void GenNode () {
		foreach (var item in Singleton<Parameter.GameBoardParameter>.Instance.pathPositions) {
			GameObject go = new GameObject();
			go.transform.position = item;
			go.transform.parent = transform;
		}
	}
}
