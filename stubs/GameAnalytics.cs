/*
 * Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): prints the events instead of sending them.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete, Fail }

    public class GameAnalytics : MonoBehaviour
    {
        public static void Initialize() { Debug.Log("GameAnalytics: initialized"); }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02)
        {
            Debug.Log("GameAnalytics: " + status + " " + progression01 + progression02);
        }
    }
}
