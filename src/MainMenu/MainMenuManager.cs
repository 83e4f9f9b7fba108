/*
 * Sets up the main menu. In Awake it loads saved dice, pawn and seat settings into GameData, keeps
 * the screen awake, sets time scale to 1 and starts analytics tracking. Start logs the menu view
 * and counts a play. Each frame, Escape while the second panel is showing returns to the first
 * panel and shows the top banner.
 */
using UnityEngine;
using Gameplay;

namespace MainMenu{
	public class MainMenuManager : SingletonMonoBehaviour<MainMenuManager> {



	public GameObject loading;
	// Use this for initialization
	void Awake () {
		// Done in Awake so GameData already holds the saved values when the select controllers
		// read it in their Start.
		GetFromPlayerPref();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		
		SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();
	}
	
	void Start(){
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendView("SCENE_MAINMENU");
		Singleton<AdsFreshConfig>.Instance.PlayGameCount();
	}

		// Update is called once per frame
		void Update () {
			if(Input.GetKeyDown(KeyCode.Escape) && SingletonMonoBehaviour<CanvasController>.Instance.group2.activeInHierarchy == true ){
				SingletonMonoBehaviour<CanvasController>.Instance.group2.SetActive(false);
				SingletonMonoBehaviour<CanvasController>.Instance.group1.SetActive(true);
				Admob.AdmobManager.Instance.ShowTopBanner();
			}
		}
	

	void GetFromPlayerPref() {
		Singleton<GameData>.Instance.NumberOfDice = PlayerPrefs.GetInt("NumberOfDice",2);
		Singleton<GameData>.Instance.NumberOfPawn = PlayerPrefs.GetInt ("NumberOfPawn",4);
		// Each key is the enum name plus "StartSpace", such as "BlueStartSpace", which are the
		// same keys SelectStartSpaceStatusController writes. When nothing is saved, Blue defaults
		// to status id 1 and the others to 0.
		int blueStartSpaceStatusId = PlayerPrefs.GetInt(StartSpace.Blue+ "StartSpace",1);
		int greenStartSpaceStatusId = PlayerPrefs.GetInt(StartSpace.Green + "StartSpace",0);
		int redStartSpaceStatusId = PlayerPrefs.GetInt(StartSpace.Red + "StartSpace",0);
		int yellowStartSpaceStatusId = PlayerPrefs.GetInt(StartSpace.Yellow + "StartSpace",0);
		
		Singleton<GameData>.Instance.startSpacesStatus[(int)StartSpace.Blue] 
		= Singleton<Structs>.Instance.ConvertToStartSpaceStatus(blueStartSpaceStatusId);
		
		Singleton<GameData>.Instance.startSpacesStatus[(int)StartSpace.Green] 
		= Singleton<Structs>.Instance.ConvertToStartSpaceStatus(greenStartSpaceStatusId);
		
		Singleton<GameData>.Instance.startSpacesStatus[(int)StartSpace.Red] 
		= Singleton<Structs>.Instance.ConvertToStartSpaceStatus(redStartSpaceStatusId);
		
		Singleton<GameData>.Instance.startSpacesStatus[(int)StartSpace.Yellow] 
		= Singleton<Structs>.Instance.ConvertToStartSpaceStatus(yellowStartSpaceStatusId);
	}



}
}
