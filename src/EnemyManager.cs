/*
 * Polls for live objects tagged whatTag about every 0.9 seconds and, once none remain, freezes the
 * game by setting timeScale to 0; check latches so this happens only once.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{

    public string whatTag;

    private float time;
    private bool check;

    public GameObject[] emylist;

    // Use this for initialization
    void Start()
    {
        time = 1f;
        check = false;
    }

    // Update is called once per frame
    void Update()
    {
        emylist = GameObject.FindGameObjectsWithTag(whatTag);

        time -= Time.deltaTime;
        // time starts at 1 and is reset to 1, so each check comes after roughly 0.9 s of scaled
        // time.
        if (time < 0.1f && check == false)
        {
            time = 1f;
            if (GameObject.FindGameObjectsWithTag(whatTag).Length < 1)
            {
                check = true;
                print("All enemies are dead");
                Time.timeScale = 0;
            }
        }
    }
}
