/*
 * Sets up a gameplay scene and ends a match on a win. Awake runs before any Start, so GameData is
 * filled from the save data when continuing, or the save data takes the new game's settings,
 * before GameData.Init recounts start spaces and DiceManager.Start reads the dice count. Start
 * spawns the pawns, shows a user or CPU icon for each seat and sends analytics for the chosen
 * settings. Win returns time to normal speed, marks the game over, records the finishing seat and
 * opens the end-game popup after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
    public class GameplayManager : SingletonMonoBehaviour<GameplayManager>
    {
        public EndgamePopupController endgamePopupController;
		
		public List<GameObject> userIcons;

		public List<GameObject> mobileIcons;
		
		public bool HavePopupActive {
			get;
			set;
		}
#region UnityEngine
		
		private void Awake()
        {
            if (false == Singleton<GameData>.Instance.IsNewGame)
            {
                LoadSaveData();
            }
            else
            {
                SaveData();
            }
            // Runs after loading, so NumberOfStartSpace is recounted from the loaded seat
            // statuses; it also resets playerWinCount to 0.
            Singleton<GameData>.Instance.Init();

            // Speed 2 sets Time.timeScale to 2, so gameplay animations and waits run twice as fast
            // until Win sets it back to 1.
            Singleton<GameData>.Instance.Speed = 2;

            Singleton<GameData>.Instance.IsGameOver = false;
        }

        private static void SaveData()
        {
            Singleton<SaveGameManager>.Instance.gameSaveData.NumberOfDice = Singleton<GameData>.Instance.NumberOfDice;
            Singleton<SaveGameManager>.Instance.gameSaveData.NumberOfPawn = Singleton<GameData>.Instance.NumberOfPawn;
            Singleton<SaveGameManager>.Instance.gameSaveData.startSpaceStatus = Singleton<GameData>.Instance.startSpacesStatus;
            Singleton<SaveGameManager>.Instance.gameSaveData.listPlayerWinNo = Singleton<GameData>.Instance.listPlayerWinNo;
        }

        private static void LoadSaveData()
        {
            Singleton<GameData>.Instance.NumberOfDice = Singleton<SaveGameManager>.Instance.gameSaveData.NumberOfDice;
            Singleton<GameData>.Instance.NumberOfPawn = Singleton<SaveGameManager>.Instance.gameSaveData.NumberOfPawn;
            Singleton<GameData>.Instance.startSpacesStatus = Singleton<SaveGameManager>.Instance.gameSaveData.startSpaceStatus;
            Singleton<GameData>.Instance.listPlayerWinNo = Singleton<SaveGameManager>.Instance.gameSaveData.listPlayerWinNo;
        }

        // Use this for initialization
        void Start() {
            SingletonMonoBehaviour<PawnManager>.Instance.SpawnPawn();

            SetImagePlayer();

            SA_Singleton<AndroidGoogleAnalytics>.Instance.SendView("SCENE_GAMEPLAY");

            // Each setting is sent as its number converted to text.
            SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_NUMBER_DICES_SELECTED", Singleton<GameData>.Instance.NumberOfDice.ToString());

            SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_NUMBER_PAWNS_SELECTED", Singleton<GameData>.Instance.NumberOfPawn.ToString());

            SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_NUMBER_PLAYER_SELECTED", Singleton<GameData>.Instance.NumberOfStartSpace.ToString());

            SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_NUMBER_USER_SELECTED", Singleton<GameData>.Instance.NumberOfUsers.ToString());
        }

        // Update is called once per frame
        void Update() {
          if(Input.GetKeyDown(KeyCode.Escape) && !HavePopupActive)
          {
       
          }
        }

#endregion

#region Public methods

        private void SetImagePlayer() {
            // userIcons and mobileIcons are indexed by seat, so each needs an entry for all four
            // seats; a CPU or User seat only switches its own icon on and leaves the other as the
            // scene set it.
            for (int a = 0; a < Singleton<GameData>.Instance.startSpacesStatus.Length; a++) {
                switch (Singleton<GameData>.Instance.startSpacesStatus[a]) {
                    case StartSpaceStatus.CPU:
                        mobileIcons[a].SetActive(true);
                        break;
                    case StartSpaceStatus.User:
                        userIcons[a].SetActive(true);
                        break;
                    case StartSpaceStatus.None:
                        mobileIcons [a].SetActive (false);
                        userIcons [a].SetActive (false);
                        break;
                }
            }
        }


        public void Win(StartSpace startSpace)
        {
            // Resets the speed-up from Awake so the popup delay and end-game UI run at normal
            // speed.
            Time.timeScale = 1;

            Singleton<GameData>.Instance.IsGameOver = true;
            Singleton<GameData>.Instance.playerWinCount ++;
            // The StartSpace is stored as its int value, in finishing order.
            Singleton<GameData>.Instance.listPlayerWinNo.Add((int)startSpace);
            
            ShowWinPopup(startSpace);
        }

        private void ShowWinPopup(StartSpace startSpace)
        {
            StartCoroutine(IEShowWinPopup(1f, startSpace));
        }

        private IEnumerator IEShowWinPopup(float delayTime, StartSpace startSpace)
        {
            // The one-second wait uses scaled time, which Win has already set back to 1.
            yield return new WaitForSeconds(delayTime);

            endgamePopupController.Show(startSpace);
        }

#endregion
    }
}
