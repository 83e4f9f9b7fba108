/*
 * Shows a promo panel with a dimming overlay on startup and opens the store page when the panel is
 * tapped. Start asks the shared AdsFreshConfig once per run, using firstTimePlayGame. Only the
 * first entry of listAds is used, both for the check and for the click. Show slides the panel in
 * and fades the overlay up, and Hide resets both.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class AdsFreshController : MonoBehaviour {
	
	public GameObject ads;
	public GameObject blurImage;
	
	public List<Ads> listAds = new List<Ads>();
	
	void Start () {
		
		// The flag is cleared after this check in every Start, so later loads of the scene in the
		// same run skip the promo.
		if (Singleton<AdsFreshConfig>.Instance.firstTimePlayGame)
		{
			// listAds needs at least one entry, or this throws.
			if (Singleton<AdsFreshConfig>.Instance.CanShowAdsFresh(listAds[0].id))
			{
				Invoke("Show", 0f);
			}
		}
		
		Singleton<AdsFreshConfig>.Instance.firstTimePlayGame = false;
	}
	
	public void OnClickAds () 
	{	
		int index = 0;
		
		string id = listAds[index].id;
		string url = listAds[index].url;
		
		// The url field is appended as the id in the market URI.
		Application.OpenURL("market://details?id=" + url);
		Hide();
		
		Singleton<AdsFreshConfig>.Instance.ClickedAdsFresh(id);
		
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU", "ACTION_ROCKETADS_CLICK", "CLICK");
	}
	
	public void Show () {
		ads.transform.position = new Vector3(-10f, 0f, 0f);
		ads.SetActive(true);
		blurImage.SetActive(true);
		
		Sequence seq = DOTween.Sequence();
		
		// The steps run one after another: the panel overshoots to x=1 in 0.5s, settles at 0 in
		// 0.1s, then the overlay fades to alpha 0.7 in 0.3s.
		seq.Append(ads.transform.DOMoveX(1f, 0.5f));
		seq.Append(ads.transform.DOMoveX(0f, 0.1f));
		seq.Append(blurImage.GetComponent<Image>().DOFade(0.7f, 0.3f));
		
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU", "ACTION_ROCKETADS_SHOW", "ON");
	}
	
	public void Hide () {
		ads.SetActive(false);
		blurImage.SetActive(false);
		// Zeroing the alpha makes the next Show fade in from transparent.
		blurImage.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
	}
}

[System.Serializable]
public class Ads {
	public string id;
	public Sprite image;
	public string url;
}
