/*
 * Shows a randomly chosen background sprite at start and scales the board by the configured game
 * scale.
 */
using UnityEngine;

public class GameBoard : MonoBehaviour
{
    public Sprite[] backgrounds;
    public GameObject objBG;
    
    private void Start()
    {
        int bgNo = Random.Range(0, backgrounds.Length);

        objBG.GetComponent<SpriteRenderer>().sprite = backgrounds[bgNo];

        transform.localScale = Vector3.one * Singleton<Config>.Instance.GetGameScale();
    }
}
