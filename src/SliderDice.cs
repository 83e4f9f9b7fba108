/*
 * Mirrors a slider as a one-based fake die value, shows it as text and passes it zero-based to
 * DiceManager for die id.
 */
using UnityEngine;
using UnityEngine.UI;
using Gameplay;

public class SliderDice : MonoBehaviour
{
    public Text valueText;
    public int id;
    public int value;

    public void Start()
    {
        OnValueChange();
    }

    public void OnValueChange()
    {
        value = (int)GetComponent<Slider>().value;
        valueText.text = value.ToString();

        SingletonMonoBehaviour<DiceManager>.Instance.SetFakeValue(id, value - 1);
    }
}
