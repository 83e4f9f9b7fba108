/*
 * Shows the end-of-game popup for a winning start space. It opens, shows only that side's pawn,
 * and shows or hides the continue button by how many players have won. It then logs the winner's
 * status to analytics and shows an interstitial ad. Close marks the user active for ads and hides
 * the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Admob;
namespace Gameplay
{
	public class EndgamePopupController : PopupController
	{
		static EndgamePopupController instance;

		public Text endgameText;

		public GameObject[] pawns;
		GameObject pawnWin;

		public ContinueButtonController continueButtonController;

		public static EndgamePopupController Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new EndgamePopupController();
				}
				return instance;
			}
		}

		public void Show(StartSpace startSpaceWin)
		{
			Open();
			ShowPawnsWin(startSpaceWin);
			CheckContinue();
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY", "ACTION_ENDGAME", Singleton<GameData>.Instance.startSpacesStatus[(int)startSpaceWin].ToString());
			AdmobManager.Instance.ShowInterstitialAd();
			AdmobManager.Instance.SetUserActive();
		}

		void ShowPawnsWin(StartSpace startSpaceWin)
		{
			foreach (GameObject p in pawns)
			{
				p.gameObject.SetActive(false);
			}
			// pawns is indexed in StartSpace order, so it needs an entry for every winner value.
			pawnWin = pawns[(int)startSpaceWin];
			pawnWin.gameObject.SetActive(true);
		}

		public override void Open()
		{
			base.Open();
			gameObject.SetActive(true);
		}

		public override void Close()
		{
			base.Close();
			AdmobManager.Instance.SetUserActive();
			gameObject.SetActive(false);
		}

		void PawnJump()
		{

		}

		IEnumerator IEJumpAfterFinish()
		{
			float delayTime = Random.Range(5f, 10f);
			yield return new WaitForSeconds(delayTime);
			StartCoroutine(IEJumpAfterFinish());
		}

		void CheckContinue()
		{
			Debug.Log("Count: " + Singleton<GameData>.Instance.listPlayerWinNo.Count);
			Debug.Log(Singleton<GameData>.Instance.NumberOfStartSpace - 1);
			// Play can go on while at least two players are still unfinished: with 4 start spaces,
			// 1 or 2 winners show the button and 3 hide it.
			if (Singleton<GameData>.Instance.listPlayerWinNo.Count < Singleton<GameData>.Instance.NumberOfStartSpace - 1)
			{
				CanContinue();
			}
			else
			{
				CannotContinue();
			}
		}

		void CanContinue()
		{
			continueButtonController.Show();
		}

		void CannotContinue()
		{
			continueButtonController.Hide();
		}
	}
}
