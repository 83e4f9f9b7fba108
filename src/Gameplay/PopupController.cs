using UnityEngine;

namespace Gameplay
{
	/// <summary>
	/// Base of the gameplay popups; while one is open GameplayManager.HavePopupActive is true.
	/// </summary>
	public class PopupController : MonoBehaviour
	{
		public virtual void Open()
		{
			SingletonMonoBehaviour<GameplayManager>.Instance.HavePopupActive = true;
		}

		public virtual void Close()
		{
			SingletonMonoBehaviour<GameplayManager>.Instance.HavePopupActive = false;
		}
	}
}
