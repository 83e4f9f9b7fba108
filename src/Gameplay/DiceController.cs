/*
 * Rolls one die and animates it by flickering its result faces and random faces, then asks
 * DiceManager to fly the die to the board center. Diccing writes the value into GameData.diceValue
 * at this die's id before the animation starts, so the value can be read while the faces still
 * spin. With fake set, the roll keeps the result assigned from outside. Shake plays a shorter
 * flicker that picks no result and moves nothing.
 */
using System.Collections;
using UnityEngine;

namespace Gameplay
{
    public class DiceController : MonoBehaviour
    {
        public bool fake = false;
        public int id;
        public GameObject[] diceResultImages;
        public GameObject[] diceRandomImages;

        public int result;

        public int Diccing()
        {
            if (false == fake)
            {
                // Random.Range on ints excludes the maximum, so result is 0 to 5;
                // GameData.GetTotalDiceValue adds 1 per die to get pips.
                result = Random.Range(0, 6);
            }

            Singleton<GameData>.Instance.diceValue[id] = result;

            StartCoroutine(animationDicing());

            return result;
        }

        IEnumerator animationDicing()
        {
            for (int i = 0; i < 15; i++)
            {
                ShowDiceResult(Random.Range(0, diceResultImages.Length));

                // Pauses lengthen each pass, from 0.01 s on the first to 0.15 s on the fifteenth,
                // with two pauses per pass: about 2.4 s of scaled time before the die settles.
                float deltaTime = 0.01f * (1 + i);

                yield return new WaitForSeconds(deltaTime);

                HideDiceResult();
                ShowDiceRandom(Random.Range(0, diceRandomImages.Length));

                yield return new WaitForSeconds(deltaTime);

                HideDiceRandom();

                SingletonMonoBehaviour<GameplaySound>.Instance.Dice();
            }

            // The final face is picked by using result as an index, so diceResultImages must hold
            // the six faces in value order.
            ShowDiceResult(result);

            MoveToCenter();
        }

        public void Shake()
        {
            StartCoroutine(IEShake());
        }

        IEnumerator IEShake()
        {
            for (int i = 0; i < 5; i++)
            {
                ShowDiceResult(Random.Range(0, diceResultImages.Length));

                float deltaTime = 0.1f;

                yield return new WaitForSeconds(deltaTime);

                ShowDiceRandom(Random.Range(0, diceRandomImages.Length));

                yield return new WaitForSeconds(deltaTime);

                SingletonMonoBehaviour<GameplaySound>.Instance.Dice();
            }
        }

        private void ShowDiceResult(int _result)
        {
            for (int a = 0; a < diceResultImages.Length; a++)
            {
                if (a != _result)
                {
                    diceResultImages[a].SetActive(false);
                }
                else
                {
                    diceResultImages[a].SetActive(true);
                }
            }
        }

        private void ShowDiceRandom(int random)
        {
            for (int a = 0; a < diceRandomImages.Length; a++)
            {
                if (a != random)
                {
                    diceRandomImages[a].SetActive(false);
                }
                else
                {
                    diceRandomImages[a].SetActive(true);
                }
            }
        }

        private void HideDiceRandom()
        {
            for (int a = 0; a < diceRandomImages.Length; a++)
            {
                diceRandomImages[a].SetActive(false);
            }
        }

        private void HideDiceResult()
        {
            for (int a = 0; a < diceResultImages.Length; a++)
            {
                diceResultImages[a].SetActive(false);
            }
        }

        /// <summary>
        /// Move dice to center, let player see result
        /// </summary>
        private void MoveToCenter() {
            // DiceManager uses the id as the listDice index and the center slot, and only die 0's
            // tween goes on to result processing.
            SingletonMonoBehaviour<DiceManager>.Instance.MoveToCenter(id);
        }
    }
}
