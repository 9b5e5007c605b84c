// Stand-in for the Unity Ads package (UnityEngine.Advertisements): no ad network here; it records
// and prints what would show.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static readonly List<string> shown = new List<string>();

        public static void Show(string placementId)
        {
            Record("ad " + placementId);
        }

        static void Record(string what)
        {
            shown.Add(what);
            Debug.Log("Ads: " + what);
        }

        public static class Banner
        {
            public static void Show(string placementId) { Record("banner " + placementId); }
            public static void Hide() { Record("banner hidden"); }
        }
    }
}
