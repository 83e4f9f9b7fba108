/*
 * Calls gameplay managers directly for manual testing. On Start it schedules TestSpawnPawn with no
 * delay, and the ContextMenu attribute also lets Start be run from the inspector.
 */
using UnityEngine;
using Gameplay;
using System;

public class TestGameplay : MonoBehaviour {
    [ContextMenu("Test")]
	void Start () {
        Invoke("TestSpawnPawn", 0.0f);
    }

    void testMove()
    {
        DiceManager.Instance.MoveToStartSpace(StartSpace.Yellow);
    }

    void testMoveCenter()
    {
    }

    void Diccing()
    {
        DiceManager.Instance.Diccing();
    }

    void TestSpawnPawn () {
        PawnManager.Instance.SpawnPawn();
    }
    void TestEntering () {
        PawnManager.Instance.pawns[0].Entering();
    }
    void TestMoving () {
        PawnManager.Instance.pawnsRunning[0].Moving(5);
    }
    void MoveToRandomStartSpace()
    {
        // Random.Range with int arguments excludes the upper bound, so it picks an int from 0 to
        // 3.
        DiceManager.Instance.MoveToStartSpace(Structs.Instance.ConvertToStartSpace(UnityEngine.Random.Range(0, 4)));
    }
}
