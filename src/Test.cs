using UnityEngine;

public class Test : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// AdmobManager must already have run Awake, or Instance is null here.
			Admob.AdmobManager.Instance.ShowInterstitialAd();
		}
	}
}
