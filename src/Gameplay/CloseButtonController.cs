/*
 * A button controller that adds nothing to ButtonController.
 */
using UnityEngine;

using Gameplay;



namespace Gameplay

{
	public class CloseButtonController : ButtonController

	{



	}

}
