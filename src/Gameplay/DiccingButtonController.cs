/*
 * Controls whether dragging over this object shakes the dice. EnableDiccing and DisableDiccing
 * switch its Collider2D and the public flag together, and each mouse drag reports user activity
 * and calls DiceManager.Shake.
 */
using UnityEngine;



namespace Gameplay

{
	public class DiccingButtonController : SingletonMonoBehaviour<DiccingButtonController>

	{

		private Collider2D coll;

		public bool active;



		// Start is called before the first frame update

		void Start()

		{

			// EnableDiccing and DisableDiccing use this cached collider, so Start must run before
			// either is called.
			coll = GetComponent<Collider2D>();

		}



		#region Control

		public void EnableDiccing()

		{

			coll.enabled = true;

			active = true;

		}



		public void DisableDiccing()

		{

			coll.enabled = false;

			active = false;

		}

		#endregion



		#region Event

		/// <summary>
		/// Unity sends OnMouseDrag only through an enabled collider, so DisableDiccing stops
		/// shaking.
		/// </summary>
		public void OnMouseDrag()

		{

			Admob.AdmobManager.Instance.SetUserActive();

			SingletonMonoBehaviour<DiceManager>.Instance.Shake();

		}

		#endregion

	}

}
