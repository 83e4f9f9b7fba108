/*
 * Owns the dice on the board: it clones the template die to reach the chosen count, starts rolls
 * and shakes on each active die, and tweens the dice with DOTween between the board center and the
 * start space of the player whose turn it is. A roll ends when each DiceController calls
 * MoveToCenter; when die 0's sequence completes, a half-second wait sets dicesMovedToCenter and
 * asks PlayerManager to process the result. MoveToStartSpace then sends the dice to a player's
 * corner, and when die 0 arrives it clears dicesAreDiccing, re-enables the roll button and
 * notifies that player. dicesAreDiccing stays true from a roll until that corner move completes,
 * blocking new rolls and shakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Parameter;

namespace Gameplay
{
    public class DiceManager : SingletonMonoBehaviour<DiceManager>
    {
        /// <summary>
        /// Template die; Init puts it in listDice when the list is empty, and AddDice clones it.
        /// </summary>
        public GameObject dice;
        public GameObject buttonDice;
        public GameObject diceBackGround;

        public List<GameObject> listDice = new List<GameObject>();

        /// <summary>
        /// Scale of a die at the board center and at a start space; Start multiplies both by the
        /// game scale once, so they hold already-scaled values afterwards.
        /// </summary>
        public Vector3 scaleCenter;
        public Vector3 scaleStartSpace;
        
        public bool dicesAreDiccing = false;
        public bool dicesAreShake = false;
        public bool dicesMovedToCenter = false;

        /// <summary>
        /// Dice in play, taken from GameData on a new game or from the save data when continuing;
        /// only the first numberDice entries of listDice are used.
        /// </summary>
        private int numberDice;

        private StartSpace startSpaceTurnning;

        private PlayerController playerTurning;

#region UnityEngine

        private void Start()
        {
            scaleCenter *= Singleton<Config>.Instance.GetGameScale();
            scaleStartSpace *= Singleton<Config>.Instance.GetGameScale();

            if (Singleton<GameData>.Instance.IsNewGame)
            {
                numberDice = Singleton<GameData>.Instance.NumberOfDice;
            }
            else
            {
                numberDice = Singleton<SaveGameManager>.Instance.gameSaveData.NumberOfDice;
            }

            dicesMovedToCenter = false;

            Init();
        }

#endregion

#region Public methods

        private void Init()
        {
            if (listDice.Count < 1)
            {
                listDice.Add(dice);
            }

            InitDice();

            ShowDice();
        }

        public void ShowDice()
        {
            for (int a = 0; a < numberDice; a++)
            {
                listDice[a].SetActive(true);
                listDice[a].transform.position = Singleton<GameBoardParameter>.Instance.GetDicePosition(StartSpace.Center, numberDice, a);
                listDice[a].transform.localScale = scaleCenter;
            }
        }

        public void Diccing()
        {
            if (true == Singleton<GameData>.Instance.IsGameOver)
            {
                return; // user can not dice when game over
            }

            if (dicesAreDiccing)
            {
                return;
            }

            // reset data
            Singleton<SaveGameManager>.Instance.gameSaveData.totalDiceValue = 0;
            Singleton<SaveGameManager>.Instance.gameSaveData.stepOver = 0;

            for (int a = 0; a < numberDice; a++)
            {
                listDice[a].SetActive(true);

                // Each die writes its value into GameData.diceValue at once; dicesAreDiccing
                // rejects any further press until the dice reach a start space.
                listDice[a].GetComponent<DiceController>().Diccing();
            }

            dicesAreDiccing = true;

            SingletonMonoBehaviour<DiccingButtonController>.Instance.DisableDiccing();
        }

        public void Shake()
        {
            if (true == Singleton<GameData>.Instance.IsGameOver)
            {
                return; // user can not dice when game over
            }

            if (dicesAreDiccing)
            {
                return;
            }

            for (int a = 0; a < numberDice; a++)
            {
                listDice[a].SetActive(true);

                listDice[a].GetComponent<DiceController>().Shake();
            }

            // dicesAreShake is cleared only when the dice finish moving to a start space.
            dicesAreShake = true;
        }

        private void AddDice()
        {
            while (numberDice > listDice.Count)
            {
                GameObject _dice = Instantiate(dice);
                _dice.transform.parent = dice.transform.parent;
                _dice.transform.localScale = dice.transform.localScale;
                // Ids follow on from the last die, e.g. one die with id 0 and numberDice 2 gives
                // the clone id 1; the id is both the GameData.diceValue index and the listDice
                // index used by MoveToCenter.
                _dice.GetComponent<DiceController>().id = listDice[listDice.Count - 1].GetComponent<DiceController>().id + 1;

                listDice.Add(_dice);
            }
        }

        private void InitDice()
        {
            if (numberDice > listDice.Count)
            {
                AddDice();
            }

            for (int a = 0; a < numberDice; a++)
            {
                // All dice start hidden; ShowDice, called right after in Init, activates them and
                // places them at the center.
                listDice[a].SetActive(false);
            }
        }

        public void MoveToStartSpace(StartSpace startSpace)
        {
            // Set before the tweens start so rolls stay blocked while the dice travel.
            dicesAreDiccing = true;

            startSpaceTurnning = startSpace;

            // The StartSpace enum value serves as the index into PlayerManager.playerControllers.
            playerTurning = SingletonMonoBehaviour<PlayerManager>.Instance.playerControllers[(int)startSpaceTurnning];

            for (int a = 0; a < numberDice; a++)
            {
                Vector2 v2Target = Singleton<GameBoardParameter>.Instance.GetDicePosition(startSpace, numberDice, a);

                // DOKill stops any running tween on this die, such as an unfinished center
                // animation, so two sequences don't fight over its position and scale.
                listDice[a].transform.DOKill();

                Sequence seq = DOTween.Sequence();
                
                seq.Append(listDice[a].transform.DOMove(v2Target, 1f));
                seq.Join(listDice[a].transform.DOScale(scaleStartSpace, 1f));

                // Only die 0 carries the completion callback; every die moves for the same 1 s, so
                // the callback fires once per move.
                if (a == 0)
                {
                    seq.OnComplete(OnDicesMoveStartSpaceComplete);
                }
            }

            dicesMovedToCenter = false;
        }

        public void MoveToCenter(int idDice) {
            Vector2 v2Target = Singleton<GameBoardParameter>.Instance.GetDicePosition(StartSpace.Center, numberDice, idDice);

            listDice[idDice].transform.DOKill();

            Sequence seq = DOTween.Sequence();
            // The offset grows with the die's id: die 0 overshoots to 0.5 left of target, die 1 to
            // 0.3 right, while growing 2.5 times.
            seq.Append(listDice[idDice].transform.DOMove(v2Target + idDice * new Vector2(0.8f, 0) - new Vector2(0.5f, 0), 1).SetEase(Ease.InOutSine));//position
            seq.Join(listDice[idDice].transform.DOScale(2.5f * scaleCenter, 1.5f).SetEase(Ease.InOutSine));//scale

            // Second step: the die moves from its offset back to the exact target and shrinks to
            // scaleCenter.
            seq.Append(listDice[idDice].transform.DOMove(v2Target, 0.5f).SetDelay(1.5f).SetEase(Ease.OutSine));//position
            seq.Join(listDice[idDice].transform.DOScale(scaleCenter, 0.5f).SetEase(Ease.OutSine));//scale

            // Only die 0's sequence signals completion, so result processing starts once per roll
            // even with two dice.
            if (idDice == 0) {
                seq.OnComplete(OnDicesMoveToCenterComplete);
            }
        }

        private void OnDicesMoveStartSpaceComplete()
        {
            dicesAreDiccing = false;

            SingletonMonoBehaviour<DiccingButtonController>.Instance.EnableDiccing();

            dicesAreShake = false;

            playerTurning.OnDiceMoveToThisStartSpaceComplete();
        }

        private void OnDicesMoveToCenterComplete() {
            // Result processing runs 0.5 s of scaled time after the tween ends.
            StartCoroutine(IEOnDicesMoveToCenterComplete(0.5f));
        }

        private IEnumerator IEOnDicesMoveToCenterComplete(float delayTime) {
            yield return new WaitForSeconds(delayTime);

            dicesMovedToCenter = true;

            SingletonMonoBehaviour<PlayerManager>.Instance.ProcessDiceResult();
        }

#endregion

#region Utils

        /// <summary>
        /// Returns true for a bonus roll using zero-based values: one die showing 0 or 5 (a 1 or a
        /// 6), or two dice that match or are 0 and 5 in either order. Any other dice count returns
        /// false. It reads GameData.NumberOfDice, not numberDice.
        /// </summary>
        public bool IsBonusTurnAndEntering()
        {
            bool bR = false;

            int[] dices = Singleton<GameData>.Instance.diceValue;

            if (Singleton<GameData>.Instance.NumberOfDice == 1)
            {
                if (dices[0] == 0 || dices[0] == 5)
                {
                    bR = true;
                }
                else
                {
                    bR = false;
                }
            }
            else if (Singleton<GameData>.Instance.NumberOfDice == 2)
            {
                if (dices[0] == dices[1] || (dices[0] == 0 && dices[1] == 5) || (dices[0] == 5 && dices[1] == 0))
                {
                    bR = true;
                }
                else
                {
                    bR = false;
                }
            }
            else
            {
                bR = false;
            }

            return bR;
        }

        /// <summary>
        /// Applies to each die in listDice, including inactive ones.
        /// </summary>
        public void SetFakeDice(bool fake)
        {
            foreach (GameObject d in listDice)
            {
                d.GetComponent<DiceController>().fake = fake;
            }
        }

        public void SetFakeValue(int diceId, int value)
        {
            // value is zero-based, 0 to 5; with fake set on the die, its next Diccing keeps this
            // value and does not draw a random one.
            listDice[diceId].GetComponent<DiceController>().result = value;
        }
#endregion
    }
}
