/*
 * Spawns and tracks the pawns: a list of all pawns, the pawns on the shared track, and
 * per-start-space lists of home and finished pawns. PawnController adds pawns to and removes them
 * from those lists. Awake creates one home list and one finished list per start space, so they
 * exist before any pawn uses them. SpawnPawn creates NumberOfPawn pawns for each start space in
 * use, restores saved state when continuing a game, then resumes any move the save shows was cut
 * short.
 */
using System.Collections.Generic;

using UnityEngine;

using Gameplay;



namespace Gameplay

{
    public class PawnManager : SingletonMonoBehaviour<PawnManager>

    {

        public List<PawnController> pawns = new List<PawnController>();



        public List<PawnController> pawnsRunning = new List<PawnController>();

        public List<List<PawnController>> pawnsAtHome = new List<List<PawnController>>();

        public List<List<PawnController>> pawnsFinished = new List<List<PawnController>>();



		/// <summary>
		/// Indexed by the same start-space number i that SpawnPawn passes to ConvertToStartSpace.
		/// </summary>
		public string[] pathPawns = new string[] {

			"Pawns/blue_pawn",

			"Pawns/green_pawn",

			"Pawns/red_pawn",

			"Pawns/yellow_pawn"

		};



        private void Awake()

        {

            InitPawnsAtHome();

            InitPawnsFinish();

        }



        private void InitPawnsAtHome()

        {

            for (int i = 0; i < Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace(); i++)

            {

                List<PawnController> list = new List<PawnController>();

                pawnsAtHome.Add(list);

            }

        }



        private void InitPawnsFinish()

        {

            for (int i = 0; i < Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace(); i++)

            {

                List<PawnController> list = new List<PawnController>();

                pawnsFinished.Add(list);

            }

        }



        public void SpawnPawn()

        {

            int numberOfPawn = Singleton<GameData>.Instance.NumberOfPawn;

            int numberOfStartSpace = Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace();



            for (int i = 0; i < numberOfStartSpace; i++)

            {

                for (int j = 0; j < numberOfPawn; j++)

                {

                    // Start spaces whose status is None get no pawns, which leaves their
                    // PlayerController's pawn list empty.
                    if(Singleton<GameData>.Instance.startSpacesStatus[i] != StartSpaceStatus.None)

                    {

						GameObject pawn = Instantiate(Resources.Load(pathPawns[i])) as GameObject;

						StartSpace startSpace = Singleton<Structs>.Instance.ConvertToStartSpace(i);



						pawn.GetComponent<PawnController>().Init(j, startSpace);

						pawns.Add(pawn.GetComponent<PawnController>());



						pawn.transform.parent = this.transform;



						// Init has already run, and it skips resetting on a loaded game.
						// LoadSaveData then applies the saved step and status through
						// SetPawnStatus.
						if (!Singleton<GameData>.Instance.IsNewGame)

						{

							LoadSaveData(i, j, pawn);

						}

					}

                }

            }



            // The part of the last dice total not yet walked. A total of 5 with 3 steps done
            // leaves 2, and the recorded pawn is sent on for those 2 while canNextPlayer is
            // cleared.
            int stepOver = Singleton<SaveGameManager>.Instance.gameSaveData.totalDiceValue - Singleton<SaveGameManager>.Instance.gameSaveData.stepOver;

            if (stepOver > 0)

			{

				SingletonMonoBehaviour<PlayerManager>.Instance.canNextPlayer = false;



				int startSpace = Singleton<SaveGameManager>.Instance.gameSaveData.currentTurnStartSpace;

				int pawnIndex = Singleton<SaveGameManager>.Instance.gameSaveData.currentTurnPawn;



				foreach (PawnController pawn in pawns)

				{

					if(pawn.id == pawnIndex && (int)pawn.startSpace == startSpace)

					{

						pawn.Moving(stepOver);

						break;

					}

				}

			}

        }



        /// <summary>
        /// Reads with the [startSpace][pawn] indexing that the PawnController setters use to write.
        /// </summary>
        private void LoadSaveData(int startSpaceIndex, int index, GameObject pawn)

        {

			int currentStep = Singleton<SaveGameManager>.Instance.gameSaveData.pawnCurrentStep[startSpaceIndex][index];

			PawnStatus pawnStatus = Singleton<SaveGameManager>.Instance.gameSaveData.pawnStatus[startSpaceIndex][index];



			pawn.GetComponent<PawnController>().SetPawnStatus(currentStep, pawnStatus);

		}

    }

}
