/*
 * Pawn-count toggle where id 0 means one pawn. It starts selected when id+1 matches GameData, and
 * a click stores id+1 in GameData and PlayerPrefs.
 */
using UnityEngine;
namespace MainMenu{
public class SelectPawnController : ButtonController {

	public int id;
	void Start () {
	    if (Singleton<Gameplay.GameData>.Instance.NumberOfPawn == id+1) {
			GetComponent<ToggleMemberController>().Selected();
		}

	}

	
	public override void OnClick ()
	{
			base.OnClick ();
			Singleton<Gameplay.GameData>.Instance.NumberOfPawn = id+1;
			PlayerPrefs.SetInt("NumberOfPawn",Singleton<Gameplay.GameData>.Instance.NumberOfPawn);
	}
}
}
