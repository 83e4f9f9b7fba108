/*
 * Plays gameplay sound effects through a singleton, using AudioSources assigned in the inspector.
 * Each method plays its own source only when Config reports sound on and the source is assigned,
 * so an empty slot is silently skipped.
 */
using UnityEngine;

public class GameplaySound : SingletonMonoBehaviour<GameplaySound> {
    public AudioSource pawnMove;
    public AudioSource pawnCapturing;
    public AudioSource pawnEntering;
    public AudioSource victory;
    public AudioSource dice;
    public AudioSource miss;

    public void PawnEntering()
    {
        // AudioSource.Play restarts the clip if it is already playing, so quick repeated calls cut
        // the sound off rather than layering it.
        if (Config.Instance.IsSoundOn && (pawnEntering != null))
        {
            pawnEntering.Play();
        }
    }
    public void PawnMove()
    {
        if (Config.Instance.IsSoundOn && (pawnMove != null))
        {
            pawnMove.Play();
        }
    }
    public void PawnCapturing()
    {
        if (Config.Instance.IsSoundOn && (pawnCapturing != null))
        {
            pawnCapturing.Play();
        }
    }
    public void Dice()
    {
        if (Config.Instance.IsSoundOn && (dice != null))
        {
            dice.Play();
        }
    }
    public void Miss()
    {
        if (Config.Instance.IsSoundOn && (miss != null))
        {
            miss.Play();
        }
    }
}
