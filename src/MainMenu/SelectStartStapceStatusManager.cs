/*
 * Lets seat buttons ask whether None may be chosen, by counting the listed seat controllers whose
 * current status is None.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MainMenu{
public class SelectStartStapceStatusManager : SingletonMonoBehaviour<SelectStartStapceStatusManager> {


	public List<SelectStartSpaceStatusController> listSelectStartSpaceStatusController = new List<SelectStartSpaceStatusController> ();
	int numberOfNonePlayer;
	public bool CheckCanChooseNone () {
		bool result = false;
		numberOfNonePlayer = 0;
		foreach (SelectStartSpaceStatusController selectStartSpaceStatusController in listSelectStartSpaceStatusController) {
			if (selectStartSpaceStatusController.startSpaceStatus == StartSpaceStatus.None) {
                    numberOfNonePlayer++;
                }
		}

		// True only for zero or one None seat, and an empty list gives true. With two seats
		// already at None, the caller skips None.
		result = (numberOfNonePlayer < 2);

		return result;
	}
	
}
}
