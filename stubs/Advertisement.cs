// Stand-in for the ad service (UnityEngine.Advertisements): no ad is ever ready, and Show shows nothing.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static bool IsReady(string placementId) => false;
        public static void Show() { }
        public static void Show(string placementId) { }
    }
}
