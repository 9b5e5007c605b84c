// Stand-in for the GameAnalytics SDK: no analytics service here; it records and prints each event.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> events = new List<string>();

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
        {
            string e = progressionStatus + ":" + progression01 + ":" + progression02 + ":" + progression03 + ":" + score;
            events.Add(e);
            Debug.Log("GameAnalytics: " + e);
        }
    }
}
