/*
 * Holds cross-scene selections and ad counters in one lazily created instance; the private
 * constructor leaves Instance as the only way to reach it.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public int selected_Car = 1;
    public bool car_park;
    public GameObject car;
    public int selected_Level;
    public int selected_Controll;
    public int AdLimit;
    public int VideoAds_Count;
    public int AdsCount;
    private GameManager() { }

    public static GameManager Instance
    {
        get
        {
            // The first read creates the object and every later read returns that same one.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }

    }
}
