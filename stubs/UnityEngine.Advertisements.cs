// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: a video
// ad is always ready, and showing one prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady() { return true; }
        public static void Show() { Debug.Log("video ad shown"); }
    }
}
