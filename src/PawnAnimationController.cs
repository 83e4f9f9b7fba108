/*
 * Plays a pawn's animations by firing named Animator triggers for entering, capturing, finishing,
 * returning to its start space and jumping. Trigger names are hashed once per instance, and each
 * call does nothing if the object has no Animator.
 */
using UnityEngine;

public class PawnAnimationController : MonoBehaviour {
	
	private Animator 	animator;
	
	/// <summary>
	/// Hashes must match the trigger parameter names in the Animator controller exactly.
	/// </summary>
	private int 		triggerEntering 	= Animator.StringToHash("entering");
	private int 		triggerCapturing 	= Animator.StringToHash("capturing");
	private int 		triggerFinish 		= Animator.StringToHash("finish");
	private int 		triggerReturn		= Animator.StringToHash("return");
	private int 		triggerJump 		= Animator.StringToHash("jump");
	
	// Use this for initialization
	void Awake () {
		animator = GetComponent<Animator>();
	}
	
	// entering
	public void Entering() {
		if(animator != null) {
			animator.SetTrigger(triggerEntering);
		}
	}
	
	// capturing
	public void Capturing() {
		if(animator != null) {
			animator.SetTrigger(triggerCapturing);
		}
	}
	
	// finish
	public void Finish() {
		if(animator != null) {
			animator.SetTrigger(triggerFinish);
		}
	}
	
	// return start space
	public void ReturnStartSpace() {
		if(animator != null) {
			animator.SetTrigger(triggerReturn);
		}
	}
	
	// jump
	public void Jump() {
		if(animator != null) {
			animator.SetTrigger(triggerJump);
		}
	}
}
