/*
 * Runs one start space's turn. StartTurn sends the dice to this space,
 * OnDiceMoveToThisStartSpaceComplete rolls when auto roll is on, and ProcessDiceResult works out
 * which pawns may move, marks them, and then picks one automatically, waits for a click, rolls
 * again or passes the turn. After a pawn finishes moving, OnMoveComplete grants another roll if
 * the dice gave a bonus turn; otherwise it hands over to PlayerManager. hasPawnSelected and
 * isMoreTurn carry state between these calls within one roll.
 */
using System.Collections.Generic;

using UnityEngine;

using Gameplay;



namespace Gameplay

{
    public class PlayerController : MonoBehaviour

    {

        public StartSpace startSpace;

        public StartSpaceStatus startSpaceStatus;

        public bool autoSelectPawn;

        public bool autoRollTheDice;



        /// <summary>
        /// Set from DiceManager.IsBonusTurnAndEntering on each dice result and read again in
        /// OnMoveComplete. It decides both which moves are legal and whether the player rolls
        /// again.
        /// </summary>
        private bool isMoreTurn;



        /// <summary>
        /// Compares this space's number with PlayerManager's current index.
        /// </summary>
        public bool IsMyTurn

        {

            get

            {

                return (int)startSpace == SingletonMonoBehaviour<PlayerManager>.Instance.indexCurrentPlayerStartSpace;

            }

        }



        /// <summary>
        /// Cleared when a dice result arrives and set by HideAllPawnArrow once a pawn is clicked,
        /// which blocks further clicks for this roll.
        /// </summary>
        public bool hasPawnSelected;



        public List<PawnController> pawnControllers = new List<PawnController>();

        /// <summary>
        /// Scratch list filled by CheckWhichPawnsCanMove and emptied at the end of each call.
        /// </summary>
        public List<PawnController> pawnCanEnteringOrMove = new List<PawnController>();



		private void Start()

        {

			// CPU sides are played entirely automatically.
			if (startSpaceStatus == StartSpaceStatus.CPU)

			{

				autoSelectPawn = true;

				autoRollTheDice = true;

			}

			else

			{

				// startSpaceStatus is assigned in PlayerManager's Awake. Unity runs a scene's
				// Awake calls before its Start calls, so the CPU test above sees that value.
				autoRollTheDice = Singleton<GameData>.Instance.AutoDice;

				autoSelectPawn = Singleton<GameData>.Instance.AutoSelectPawn;

			}

		}



        public void StartTurn()

        {

            TakeTheDice();

        }



        public void SetPawns(PawnController pawn)

        {

            pawnControllers.Add(pawn);

        }



        /// <summary>
        /// Once the game is over this does nothing, so no new roll starts.
        /// </summary>
        private void TakeTheDice()

        {

            if(Singleton<GameData>.Instance.IsGameOver)

                return;



            SingletonMonoBehaviour<DiceManager>.Instance.MoveToStartSpace(startSpace);

		}



        private void MoveThePawn(PawnController pawn, int step)

        {

            pawn.Moving(step);

        }



        private void EnteringThePawn(PawnController pawn)

        {

            

        }



        private void RollTheDice()

        {

            SingletonMonoBehaviour<DiceManager>.Instance.Diccing();

        }



        /// <summary>
        /// Start-space pawns may enter only on a bonus roll. Running pawns move by the dice total.
        /// Home pawns move one square on a bonus roll and the full total otherwise. Each candidate
        /// is given the step count it would use.
        /// </summary>
        public void CheckWhichPawnsCanMove()

        {

            bool haveMove = false;



            isMoreTurn = SingletonMonoBehaviour<DiceManager>.Instance.IsBonusTurnAndEntering();



			// The dice total used for running pawns and for home pawns on a normal roll.
			int diceValue = Singleton<GameData>.Instance.GetTotalDiceValue();



			foreach (PawnController pawn in pawnControllers)

            {

                if(pawn.pawnStatus == PawnStatus.StartSpace)

                {

                    if(isMoreTurn)

                    {

                        if (CanPawnEntering(pawn))

                        {

                            pawn.ShowCanEnteringOrRunning(diceValue);



                            pawnCanEnteringOrMove.Add(pawn);



                            haveMove = true;

                        }

                    }

                }

                else if(pawn.pawnStatus == PawnStatus.Running)

                {

                    if (CanPawnMove(pawn, diceValue))

                    {

                        pawn.ShowCanEnteringOrRunning(diceValue);



                        pawnCanEnteringOrMove.Add(pawn);

                        

                        haveMove = true;

                    }

                }

                else if(pawn.pawnStatus == PawnStatus.Home)

                {

                    if(isMoreTurn)

                    {

                        if (CanPawnAtHomeMoveOneStep(pawn))

						{

							pawn.ShowCanEnteringOrRunning(1);



							pawnCanEnteringOrMove.Add(pawn);



							haveMove = true;

						}

					}

                    else

                    {

                        if(CanPawnAtHomeMove(pawn, diceValue))

						{

							pawn.ShowCanEnteringOrRunning(diceValue);



							pawnCanEnteringOrMove.Add(pawn);



							haveMove = true;

						}

					}

                }

            }



            // With nothing to move, a bonus roll rolls again, while a normal roll ends the turn
            // with the miss sound.
            if(!haveMove)

            {

				if (isMoreTurn)

				{

					TakeTheDice();

				}

				else

                {

					SingletonMonoBehaviour<PlayerManager>.Instance.OnPlayerCompleteTurn();



					SingletonMonoBehaviour<GameplaySound>.Instance.Miss();

				}

			}

            else

            {

                // For a User side, auto-select acts only on a forced choice: one candidate, or
                // candidates that are all in the start space. CPU sides always pick at random.
                if(autoSelectPawn)

                {

                    if(startSpaceStatus == StartSpaceStatus.User)

                    {

                        if(pawnCanEnteringOrMove.Count == 1 || CheckAllPawnsInStartSpace())

                        {

                            SelectAutoPawn();

                        }    

                    }

                    else

                    {

                        SelectAutoPawn();

                    }

                }

            }



            // The list is cleared after any automatic pick. Pawns that were offered keep their
            // isCanMove flags, so a user can still click one.
            ResetListPawnCanEnteringOrMove();

        }



        /// <summary>
        /// The int overload of Random.Range excludes the maximum, so index is 0 to Count-1. The
        /// list is non-empty because haveMove was true. Calling OnMouseUp sends the automatic pick
        /// down the same path as a click.
        /// </summary>
        private void SelectAutoPawn()

        {

            int index = Random.Range(0, pawnCanEnteringOrMove.Count);

            pawnCanEnteringOrMove[index].OnMouseUp();

        }



        /// <summary>
        /// Returns true for an empty list, but it is only called when there is at least one
        /// candidate.
        /// </summary>
        private bool CheckAllPawnsInStartSpace()

        {

            foreach(PawnController pawn in pawnCanEnteringOrMove)

            {

                if(pawn.pawnStatus != PawnStatus.StartSpace)

                {

                    return false;

                }

            }

            return true;

        }



        /// <summary>
        /// Clears last roll's arrows and click flags on this player's pawns, then looks for moves
        /// only if this player holds the turn.
        /// </summary>
        public void ProcessDiceResult()

        {

            hasPawnSelected = false;



            foreach (PawnController pawn in pawnControllers)

			{

				pawn.Reset();

			}



            if ((int)startSpace == SingletonMonoBehaviour<PlayerManager>.Instance.indexCurrentPlayerStartSpace)

            {

                CheckWhichPawnsCanMove();

            }

		}



		/// <summary>
		/// Only the arrows are hidden, not each pawn's isCanMove. Setting hasPawnSelected is what
		/// blocks other pawns from being clicked.
		/// </summary>
		public void HideAllPawnArrow()

        {

			foreach (PawnController pawn in pawnControllers)

			{

				pawn.arrow.SetActive(false);

			}



			hasPawnSelected = true;

		}



        /// <summary>
        /// Entry is blocked only when one of this player's running pawns sits on square 0. The pawn
        /// argument itself is not examined.
        /// </summary>
        private bool CanPawnEntering(PawnController pawn)

        {

            bool canMove = true;



			foreach (PawnController pawnController in pawnControllers)

			{

				if (pawnController.pawnStatus == PawnStatus.Running)

				{

					if (pawnController.currentStep == 0)

					{

						canMove = false;

						break;

					}

				}

			}



            return canMove;

        }



        /// <summary>
        /// A home pawn may step forward one square unless another of this player's home pawns is on
        /// that next square.
        /// </summary>
        private bool CanPawnAtHomeMoveOneStep(PawnController pawn)

        {

            bool canMove = true;



			foreach (PawnController pawnController in pawnControllers)

			{

				if (pawnController.pawnStatus == PawnStatus.Home)

				{

					if (pawnController.currentStep == pawn.currentStep + 1)

					{

						canMove = false;

						break;

					}

				}

			}



            return canMove;

        }



        /// <summary>
        /// Rejects moves that reach GetTotalStep or beyond, and moves that pass or land on any of
        /// this player's pawns at +1 to +step. At step 50 with dice 3 and an own pawn at 52, the
        /// test fails at i = 2.
        /// </summary>
        private bool CanPawnAtHomeMove(PawnController pawn, int step)

        {

			bool canMove = true;



			if (pawn.currentStep + step < Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStep())

			{

				for (int i = 1; i <= step; i++)

				{

					foreach (PawnController pawnController in pawnControllers)

					{

						if (pawn.currentStep + i == pawnController.currentStep)

						{

							canMove = false;

							break;

						}

					}

					if (!canMove)

					{

						break;

					}

				}

			}

			else

			{

				canMove = false;

			}



			return canMove;

		}



        /// <summary>
        /// On the shared track, squares +1 to step-1 are checked against running pawns of every
        /// colour, wrapping by totalStepPath; the final square stays free so it can be a capture.
        /// With totalStepPath 52, WorldStep 50 and i = 3, square 1 is checked. The walk stops once
        /// the path reaches its last square. A second pass then rejects passing or landing on this
        /// player's own pawns by currentStep.
        /// </summary>
        private bool CanPawnMove(PawnController pawn, int step)

        {

            bool canMove = true;



            if(pawn.currentStep + step < Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStep())

            {

				// check va cham tren network

				int totalStepPath = Singleton<Parameter.GameBoardParameter>.Instance.GetTotalStepPath();

				for (int i = 1; i < step; i++)

				{

					foreach (PawnController pawnController in SingletonMonoBehaviour<PawnManager>.Instance.pawnsRunning)

					{

						if ((pawn.WorldStep + i) % totalStepPath == pawnController.WorldStep)

						{

							canMove = false;

							break;

						}

					}

                    if (!canMove || pawn.currentStep + i >= totalStepPath - 1)

                    {

                        break;

                    }

				}



				// check va cham tren home

				if (canMove)

				{

					foreach (PawnController pawnController in pawnControllers)

					{

						for (int i = 1; i <= step; i++)

						{

							if (pawn.currentStep + i == pawnController.currentStep)

							{

								canMove = false;

								break;

							}

						}

						if (!canMove)

						{

							break;

						}

					}

				}

			}

            else

            {

                canMove = false;

            }



            return canMove;

        } 



        private void ResetListPawnCanEnteringOrMove()

        {

            pawnCanEnteringOrMove.Clear();

        }



        /// <summary>
        /// Called from PawnController.OnMoveComplete. isMoreTurn still holds the value set when
        /// this roll was evaluated.
        /// </summary>
        public void OnMoveComplete()

        {

            if(isMoreTurn)

            {

                TakeTheDice();

            }

            else

            {

                SingletonMonoBehaviour<PlayerManager>.Instance.OnPlayerCompleteTurn();

            }

        }



        /// <summary>
        /// Rolls only when autoRollTheDice is set; otherwise this call does nothing.
        /// </summary>
        public void OnDiceMoveToThisStartSpaceComplete()

        {

            if(autoRollTheDice)

            {

                RollTheDice();

            }

        }

    }

}
