/*
 * Dice-count toggle whose zero-based id stands for id+1 dice. It starts selected when that matches
 * GameData, and a click saves the count to GameData and PlayerPrefs.
 */
using UnityEngine;

namespace MainMenu{
public class SelectDiceController : ButtonController {

		public int id;
	// Use this for initialization
	void Start () {
	    if (Singleton<Gameplay.GameData>.Instance.NumberOfDice == id+1) {
			GetComponent<ToggleMemberController>().Selected();
		}
	}
		public override void OnClick ()
		{
			base.OnClick ();
			Singleton<Gameplay.GameData>.Instance.NumberOfDice = id +1;
			PlayerPrefs.SetInt("NumberOfDice",Singleton<Gameplay.GameData>.Instance.NumberOfDice);
		}
}
}
