/*
 * Tries to open the page in the app first. Half a second later it opens the page in the browser,
 * unless the app lost focus in the meantime.
 */
using UnityEngine;

namespace MainMenu{
public class FacebookButtonController : ButtonController
{
    bool isLeaveApp;

    public override void OnClick()
    {
        base.OnClick();
       SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("CATEGORY_MAINMENU","ACTION_FACEBOOK_CLICK","CLICK");
        OpenFacebookPage();
    }
    void OpenFacebookPage()
    {
        isLeaveApp = false;
        Application.OpenURL("fb://page/1000000000000000");
        // The delay gives the app link time to take focus. If OnApplicationFocus(false) arrives
        // first, it sets isLeaveApp and stops the browser fallback.
        Invoke("OpenURLBrowzer", 0.5f);
    }
    public void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            isLeaveApp = true;
        }
    }

    void OpenURLBrowzer()
    {
        if (!isLeaveApp)
        {
            Application.OpenURL("http://facebook.com/1000000000000000");
        }
    }
}
  
}
