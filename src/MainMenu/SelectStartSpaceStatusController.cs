/*
 * Per-seat button that shows and cycles a start space's status. It loads the status from GameData
 * on start and saves each change to GameData and PlayerPrefs under the key MainMenuManager reads.
 */
using UnityEngine;
namespace MainMenu{
public class SelectStartSpaceStatusController : ButtonController {

	public StartSpace startSpace;
	public StartSpaceStatus startSpaceStatus;
	public GameObject imageCpuOn;
	public GameObject imageUserOn;
	
	public void Start () {
	startSpaceStatus = Singleton<Gameplay.GameData>.Instance.startSpacesStatus[(int)startSpace];
		SetViewFolowStatus ();
	}



	public void OnDrawGizmosSelected () {
	}

	public override void OnClick ()
	{
			base.OnClick ();
			// Steps to the next of three ids and wraps around, so id 2 goes back to 0.
			// ConvertToStartSpaceStatus turns the id back into a status.
			int statusId = ((int)startSpaceStatus +1)%3;
			StartSpaceStatus statusIdConverted =   Singleton<Structs>.Instance.ConvertToStartSpaceStatus(statusId);

		// None is skipped, moving one id further, when two or more listed seats already hold None.
		// This seat's old status is still the one counted, because the new status is assigned only
		// below.
		if ((statusIdConverted == StartSpaceStatus.None)
		    && (SingletonMonoBehaviour<SelectStartStapceStatusManager>.Instance.CheckCanChooseNone() == false)) {
				
                    statusId = (statusId  + 1) % 3;
			statusIdConverted = Singleton<Structs>.Instance.ConvertToStartSpaceStatus(statusId);
                }

			startSpaceStatus = statusIdConverted;


			Singleton<Gameplay.GameData>.Instance.startSpacesStatus[(int)startSpace] = startSpaceStatus;
			PlayerPrefs.SetInt(startSpace + "StartSpace" ,(int)startSpaceStatus  );
			SetViewFolowStatus ();
	}	

	void SetViewFolowStatus () {

	switch (startSpaceStatus) {
			case StartSpaceStatus.CPU :
				imageCpuOn.SetActive(true);
				imageUserOn.SetActive(false);
				break;
			case StartSpaceStatus.User :
				imageCpuOn.SetActive(false);
				imageUserOn.SetActive(true);
				break;
			case StartSpaceStatus.None :
				imageCpuOn.SetActive(false);
				imageUserOn.SetActive(false);
				break;
			}
	}
}
}
