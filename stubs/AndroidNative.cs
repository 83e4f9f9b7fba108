// Stand-ins for the Android native plug-in: analytics, AdMob, native popups and its screen helpers.
// Plain stand-ins: analytics and popups print a line, ads print what they would show and no ad
// ever loads; PreviewScreenUtil does its real work through Camera.main.
using System;
using UnityEngine;

// A script singleton that is found or made on first use, and kept across scene loads.
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    instance = go.AddComponent<T>();
                    DontDestroyOnLoad(go);
                }
            }
            return instance;
        }
    }
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
    public void StartTracking() { Console.WriteLine("[analytics] start tracking"); }
    public void SendView(string view) { Console.WriteLine("[analytics] view " + view); }
    public void SendEvent(string category, string action, string label) { Console.WriteLine("[analytics] " + category + " " + action + " " + label); }
}

public enum GADBannerSize { SMART_BANNER }

public enum GADInAppResolution { RESOLUTION_SUCCESS }

public class GoogleMobileAdBanner
{
    public int id;
    TextAnchor anchor;

    internal GoogleMobileAdBanner(int id, TextAnchor anchor) { this.id = id; this.anchor = anchor; Show(); }

    public void SetBannerPosition(TextAnchor anchor) { this.anchor = anchor; }
    public void Show() { Console.WriteLine("[ads] banner " + id + " shown at " + anchor); }
    public void Hide() { Console.WriteLine("[ads] banner " + id + " hidden"); }
    public void Refresh() { }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    int banners;

    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };
    public event Action OnInterstitialClosed = delegate { };
    public event Action<string> OnAdInAppRequest = delegate { };

    public void Init(string bannerId, string interstitialId) { Console.WriteLine("[ads] init"); }
    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner(++banners, anchor); }
    public void DestroyBanner(int id) { Console.WriteLine("[ads] banner " + id + " destroyed"); }
    /// <summary>
    /// No ad ever loads in this stub, so OnInterstitialLoaded and OnInterstitialOpened are never
    /// raised, whereas the plug-in raises them once an ad loads and opens.
    /// </summary>
    public void LoadInterstitialAd() { Console.WriteLine("[ads] interstitial requested; none loads"); }
    public void StartInterstitialAd() { LoadInterstitialAd(); }
    public void ShowInterstitialAd() { Console.WriteLine("[ads] no interstitial loaded"); }
    public void RecordInAppResolution(GADInAppResolution resolution) { }
}

public static class AN_PoupsProxy
{
    /// <summary>
    /// Prints a line here instead of opening the plug-in's native Android dialog.
    /// </summary>
    public static void showMessage(string title, string message) { Console.WriteLine("[popup] " + title + ": " + message); }
}

public enum ScreenPosition { UpperLeft, UpperMiddle, UpperRight, Left, Middle, Right, LowerLeft, LowerMiddle, LowerRight }

public static class PreviewScreenUtil
{
    // The object's renderer bounds on screen, in pixels.
    public static Rect getObjectBounds(GameObject go)
    {
        Bounds b = go.GetComponent<Renderer>().bounds;
        Vector3 min = Camera.main.WorldToScreenPoint(b.min);
        Vector3 max = Camera.main.WorldToScreenPoint(b.max);
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
