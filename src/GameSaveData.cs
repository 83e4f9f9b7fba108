/*
 * Holds a snapshot of a game in progress as public fields, which SaveGameManager writes to and
 * reads back from JSON: dice and pawn counts, the dice total, each start space's status, the
 * current turn, and per-pawn steps and statuses.
 */
using System.Collections.Generic;

public class GameSaveData {
    public int NumberOfDice { get; set; }
    public int NumberOfPawn { get; set; }

	public int totalDiceValue;
	public int  stepOver;
	public StartSpaceStatus[] startSpaceStatus = new StartSpaceStatus[4];

	// current turn
	public int currentTurnStartSpace;
	public int currentTurnPawn;
	public bool isMoreTurn;

	public List<List<int>> pawnCurrentStep = new List<List<int>>();
	public List<List<PawnStatus>> pawnStatus = new List<List<PawnStatus>>();
	public List<int> listPlayerWinNo = new List<int> ();
	/// <summary>
	/// Builds two 4 × 4 tables, with every step at 0 and every status PawnStatus.StartSpace, while
	/// startSpaceStatus keeps its enum default in all four slots.
	/// </summary>
	public GameSaveData () {
		for (int i = 0; i < 4; i++) {
			var newPawnCurrentStepList = new List<int>();
			for (int j = 0; j < 4; j++)
			{
				newPawnCurrentStepList.Add(0);
			}
			pawnCurrentStep.Add (newPawnCurrentStepList);
		}

		for (int i = 0; i < 4; i++) {
			var newPawnStatusList = new List<PawnStatus>();
			for (int j = 0; j < 4; j++)
			{
                newPawnStatusList.Add(PawnStatus.StartSpace);
			}
            pawnStatus.Add(newPawnStatusList);
		}
	}
}
