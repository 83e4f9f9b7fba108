/*
 * Holds one PlayerController per start space and decides whose turn it is. Awake copies each
 * side's status into the controllers, from the new-game setup or from the save. Start schedules
 * FirstTurn one second later. NextPlayer rotates indexCurrentPlayerStartSpace, skipping empty and
 * already-won sides, saves the current side and starts its turn. Dice results and pawn
 * registrations go to the controller at the current or given index.
 */
using UnityEngine;

using Gameplay;



namespace Gameplay

{
    public class PlayerManager : SingletonMonoBehaviour<PlayerManager>

    {

        public int indexCurrentPlayerStartSpace;



        public PlayerController[] playerControllers;



        public bool canNextPlayer = true;



        private void Awake()

        {

            // playerControllers needs one entry per start space, in start-space order. A wrong
            // length is only logged, and the loop below still indexes up to numberOfStartSpace.
            int numberOfStartSpace = Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace();

            if(playerControllers == null)

            {

                Debug.LogError("Mảng playerController chưa có đủ 4 phần tử.");

            }

            else if(playerControllers.Length != numberOfStartSpace)

            {

                Debug.LogError("Mảng playerController chưa có đủ 4 phần tử.");

            }

            for(int i = 0; i < numberOfStartSpace; i++)

            {

				if (Singleton<GameData>.Instance.IsNewGame)

				{

					playerControllers[i].startSpaceStatus = Singleton<GameData>.Instance.startSpacesStatus[i];

				}

				else

				{

					playerControllers[i].startSpaceStatus = Singleton<SaveGameManager>.Instance.gameSaveData.startSpaceStatus[i];

				}

			}

        }



        private void Start()

        {

            // FirstTurn is called by name, so renaming it means changing this string too.
            Invoke("FirstTurn", 1f);

        }



        public void FirstTurn()

        {

            // A loaded game resumes with the saved side and does not advance. A new game advances
            // from the field's current value, so an index of 0 makes side 1 play first.
            if(!Singleton<GameData>.Instance.IsNewGame)

            {

                indexCurrentPlayerStartSpace = Singleton<SaveGameManager>.Instance.gameSaveData.currentTurnStartSpace;

                playerControllers[indexCurrentPlayerStartSpace].StartTurn();

            }

            else

            {

                NextPlayer();

            }    

        }



        public void NextPlayer()

        {

            // The modulo wraps, so with 4 start spaces 3 becomes 0. The loop skips sides with
            // status None or in listPlayerWinNo; if every side is skipped it never exits, so at
            // least one active side that has not won must remain.
            indexCurrentPlayerStartSpace = (indexCurrentPlayerStartSpace + 1) % Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace();

            while(HaveNoPlayerHere() || PlayerWon())

            {

                indexCurrentPlayerStartSpace = (indexCurrentPlayerStartSpace + 1) % Singleton<Parameter.GameBoardParameter>.Instance.GetNumberOfStartSpace();

            }



			// The side is saved before its turn starts so a reload resumes with it.
			Singleton<SaveGameManager>.Instance.gameSaveData.currentTurnStartSpace = indexCurrentPlayerStartSpace;

			playerControllers[indexCurrentPlayerStartSpace].StartTurn();



			Singleton<SaveGameManager>.Instance.WriteGameData();

		}



        private bool PlayerWon()

        {

            return Singleton<GameData>.Instance.listPlayerWinNo.Contains(indexCurrentPlayerStartSpace);

        }



        private bool HaveNoPlayerHere()

        {

            return playerControllers[indexCurrentPlayerStartSpace].startSpaceStatus == StartSpaceStatus.None;

        }



        private void PlayerTurnAgain()

        {

            playerControllers[indexCurrentPlayerStartSpace].StartTurn();

        }



        public bool IsUserTurn()

        {

            // Guards against an index beyond the array and returns false in that case.
            if (indexCurrentPlayerStartSpace < playerControllers.Length)

            {

                return playerControllers[indexCurrentPlayerStartSpace].startSpaceStatus == StartSpaceStatus.User;

            }



            return false;

        }



        public void ProcessDiceResult()

        {

            playerControllers[indexCurrentPlayerStartSpace].ProcessDiceResult();

        }



        public void SetPawnToPlayer(StartSpace startSpace, PawnController pawn)

        {

            // Indexes by the StartSpace enum value and logs an error, without registering the
            // pawn, when no controller exists for it.
            if (playerControllers.Length > (int)startSpace)

            {

                playerControllers[(int)startSpace].SetPawns(pawn);

            }

            else

            {

                Debug.LogError("Out of range");

            }

        }



        public void OnPlayerCompleteTurn()

        {

            NextPlayer();

        }

    }

}
