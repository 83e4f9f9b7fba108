/*
 * Holds the match settings and the shared state read across gameplay: dice and pawn counts,
 * whether each of the four start spaces is played by a user, a CPU or nobody, the latest dice
 * values, and the order in which players finished. The auto-dice and auto-select options are read
 * from and written to PlayerPrefs on every access, and Speed writes straight through to Unity's
 * Time.timeScale. Init must run after startSpacesStatus is set so that NumberOfStartSpace matches
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
    public class GameData : Singleton<GameData>
    {
        int numberUsers;
        bool autoDice;
        bool autoSelect = false;

        public int playerWinCount;

        public bool IsGameOver { get; set; }

        public int NumberOfDice { get; set; }
        public int NumberOfPawn { get; set; }

        /// <summary>
        /// Zero-based value of each die, indexed by die id; it has room for two dice.
        /// </summary>
        public int[] diceValue = new int[2];

        public int NumberOfStartSpace { get; set; }

        /// <summary>
        /// E.g. 4 occupied start spaces give 3.
        /// </summary>
        public int NumberPlayerCanWin
        {
            get { return NumberOfStartSpace - 1; }
        }

        public bool IsNewGame { get; set; }

        public StartSpaceStatus[] startSpacesStatus = new StartSpaceStatus[4];

        public List<int> listPlayerWinNo = new List<int>();

        float speed;

        public int NumberOfUsers
        {
            // The getter recounts User seats on every read, so a value stored by the setter is
            // overwritten on the next read.
            get
            {
                numberUsers = 0;
                foreach (StartSpaceStatus status in startSpacesStatus)
                {
                    if (StartSpaceStatus.User == status)
                    {
                        numberUsers++;
                    }
                }

                return numberUsers;
            }
             set
            {
                numberUsers = value;
            }
        }

        public bool AutoDice
        {
            get
            {
                // Stored in PlayerPrefs as an int with default 0 and converted through Structs;
                // the getter rereads it each time.
                autoDice = Singleton<Structs>.Instance.ConvertIntToBool(PlayerPrefs.GetInt("AutoDice", 0));

                return autoDice;
            }

            set
            {
                autoDice = value;

                PlayerPrefs.SetInt("AutoDice", Singleton<Structs>.Instance.ConvertBoolToInt(autoDice));
            }
        }

        public bool AutoSelectPawn
        {
            get
            {
                autoSelect = Singleton<Structs>.Instance.ConvertIntToBool(PlayerPrefs.GetInt("AutoSelectPawn", 0));
                
                return autoSelect;
            }

            set
            {
                autoSelect = value;

                PlayerPrefs.SetInt("AutoSelectPawn", Singleton<Structs>.Instance.ConvertBoolToInt(autoSelect));
            }
        }

        public float Speed {
            get {
                return speed;
            }
            set {
                speed = value;

                // Time.timeScale changes scaled time for the whole game, including WaitForSeconds
                // delays and tweens on the default update.
                Time.timeScale = speed;
            }
        }

        // ======================================================

        public GameData()
        {
            // Every seat defaults to CPU, so a fresh instance counts four start spaces.
            this.startSpacesStatus[0] = StartSpaceStatus.CPU;
            this.startSpacesStatus[1] = StartSpaceStatus.CPU;
            this.startSpacesStatus[2] = StartSpaceStatus.CPU;
            this.startSpacesStatus[3] = StartSpaceStatus.CPU;

            CalculatorNumberOfStartSpace();
        }

        public void Init()
        {
            CalculatorNumberOfStartSpace();

            InitStartSpaceWinNo();
        }

        public int GetTotalDiceValue()
        {
            int total = 0;

            for (int i = 0; i < NumberOfDice; i++)
            {
                // diceValue holds 0 to 5, so one is added per die: values 2 and 5 give 3 + 6 = 9.
                total += diceValue[i] + 1;
            }

            return total;
        }

        public void SetDataWhenStartGame()
        {
            
        }

        public void SetDataWhenContinueGame()
        {
            
        }

        // =============================== private methods ======================================
        void InitStartSpaceWinNo()
        {
            this.playerWinCount = 0;
        }

        void CalculatorNumberOfStartSpace()
        {
            // Counts every seat not marked None.
            NumberOfStartSpace = 0;

            foreach (StartSpaceStatus status in startSpacesStatus)
            {
                if (StartSpaceStatus.None != status)
                {
                    this.NumberOfStartSpace++;
                }
            }
        }

    }
}
