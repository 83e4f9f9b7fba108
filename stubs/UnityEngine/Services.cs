// Stand-ins for Unity's ad service (UnityEngine.Advertisements: no ad is ever ready, and it says so) and for the
// scene-management namespace (UnityEngine.SceneManagement) that the menu imports.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { System.Console.WriteLine("[ads] interstitial asked for; none is ready"); return false; }
        public static void Show() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
