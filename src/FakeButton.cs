/*
 * Toggles fake dice on click: it shows or hides the tick, tells the dice manager, then refreshes
 * both sliders.
 */
using UnityEngine;

public class FakeButton : MonoBehaviour {

	public bool isFaked = false;
	public GameObject tick;
	public SliderDice slide1;
	public SliderDice slide2;
	public void OnClick()
	{
		isFaked = !isFaked;
		tick.SetActive(isFaked);
		Gameplay.DiceManager.Instance.SetFakeDice(isFaked);
		slide1.OnValueChange();
		slide2.OnValueChange();
	}
}
