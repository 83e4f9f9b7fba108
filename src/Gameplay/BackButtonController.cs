/*
 * Forwards the device back key to this button's click handler and sends a gameplay analytics event
 * on every click.
 */
using UnityEngine;

using UnityEngine.UI;

using Gameplay;

using UnityEngine.Advertisements;



namespace Gameplay

{
	public class BackButtonController : ButtonController

	{

		public override void OnClick()

		{

			base.OnClick();



			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_GAMEPLAY",

					  "ACTION_BACK_CLICK",

					  "CLICK");

		}



		private void Update()

		{

			// The key is only forwarded while GameplayManager reports no active popup, so the
			// popup can handle the key itself.
			if (Input.GetKeyDown(KeyCode.Escape))

			{

				if (!SingletonMonoBehaviour<GameplayManager>.Instance.HavePopupActive)

				{

					GetComponent<Button>().onClick.Invoke();

				}

			}

		}

	}

}
