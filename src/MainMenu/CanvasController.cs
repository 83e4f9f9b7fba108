/*
 * Shared holder of the two menu panels that the buttons and Escape swap between.
 */
using UnityEngine;

namespace MainMenu{
public class CanvasController : SingletonMonoBehaviour<CanvasController> {
	public GameObject group1;
	public GameObject group2;
}
}
