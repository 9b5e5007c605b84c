/*
 * A lazily created singleton that is not a MonoBehaviour and holds game-wide settings and counters
 * such as bullets, level, car, controls and ad counts, plus a helper that logs progression events
 * and forwards them to GameAnalytics.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GameManager
{
    public int Total_Bullets = 10;
    public int selected_gun;
    private static GameManager instance;
    public bool car_park;
    public GameObject car;
    public int selected_Level;
    public int selected_Car = 1;
    public int sound_Num = 1;
    public int selected_Controll;
    public int AdsCount;
    public int AdLimit;
    public int VideoAds_Count;

    private GameManager() {
    }

    public static GameManager Instance {

        get{
				if (instance == null)
				{
					instance = new GameManager();
				}
				
				return instance;
        }
    }


    public static void LogProgressionEvent(GAProgressionStatus status, string world, string point, string phase,int prize) {
        // The log line prints only status and phase, while world, point and prize go only to
        // GameAnalytics.
        Debug.Log("Prog:: " + status.ToString() + ":" + phase );

        GameAnalytics.NewProgressionEvent(status, world, point, phase, prize);
    }
}
