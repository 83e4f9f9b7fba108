/*
 * Button holding user and CPU indicator objects, whose click runs only the base button behaviour.
 */
using UnityEngine;

public class SelectUserOrCPUController : ButtonController {

	public GameObject userOn;
	public GameObject cpuOn;
	StartSpaceStatus startSpaceStatus;


public override void OnClick ()
	{
		base.OnClick ();

	}

		void UserOn () {

		}

		void CPUOn () {

		}

		void NoneOn () {

		}
}
