/*
 * Runs a single level. Awake reads SelectedLevel from PlayerPrefs to show the objective text.
 * ObjOKBtn then activates that level's content, places the player, finds the objective containers
 * and starts the countdown. Once completeCheckOff is false, Update polls completion through
 * GameComplete and keeps the cash label in step with CurrentCash, which other scripts change.
 * Completion, timeout and pause all set gameStopped, which holds timeScale at 0 until Resume,
 * Restrat or Home clears it. Completion advances SelectedLevel, raises opl and adds to HighScore,
 * all in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject ObjectivePanel;
    public Text ObjectivePanelText;
    public int CurrentLevel;
    public GameObject Player;
    public GameObject levels;
    /// <summary>
    /// These four containers are looked up by tag in ObjOKBtn; GameComplete treats the level as
    /// done only when each of them has no children left.
    /// </summary>
    private GameObject TotalEnemies;
    private GameObject TotalDoors;
    private GameObject TotalKeys;
    private GameObject TotalCashtoCollect;
    public GameObject GameCompletePanel;
    public GameObject GameOverPanel;
    private Text CashAmount;
    public GameObject GamePausePanel;
    public int cashcounter;
    public GameObject PlayerPosition;
    public GameObject Loading;
    /// <summary>
    /// A flat 100 added to HighScore on completion, on top of the cash earned in the level.
    /// </summary>
    private int score = 100;
    private bool completeCheckOff;
    private bool gameStopped;
    /// <summary>
    /// Seconds left in the level; Time_Counter shows it, decrements it and ends the game when it
    /// reaches 0.
    /// </summary>
    public int level_time = 100;
    /// <summary>
    /// completeCheckOff starts true so Update does not schedule GameComplete before ObjOKBtn has
    /// looked up the objective containers.
    /// </summary>
    void Awake()
    {


        completeCheckOff = true;
       
        // Cash is reset to 0 at every level start, so HighScore only adds cash earned in this
        // level; CurrentWeapon keeps the gun chosen in Gun_Selection for PlayerScript.
        PlayerPrefs.SetInt("CurrentCash", 0);
        
        // Values outside 0 to 8 match no branch, so ObjectivePanel and level_time keep what they
        // had. ObjOKBtn assigns level_time again before it starts the countdown, so for levels 0
        // to 8 these values are never counted down.
        if (PlayerPrefs.GetInt("SelectedLevel") == 0)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Kill the police man and escape from cell";
            level_time = 50;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 1)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Kill the police man from behind take the secret card.";
            level_time = 50;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 2)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Great you have the card now open the door and go to other collidor and get the secret USB.";
            level_time = 50;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 3)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Kill the three police gaurds from behind and take the secret card.";
            level_time = 100;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 4)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Great you have the card now open the door and go to other collidor and Kill the  three police gaurds.";
            level_time = 100;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 5)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Great you have the card now open the door and go to other collidor and Kill the  three police gaurds.";
            level_time = 150;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 6)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Kill the police gaurds from behind and take the secret Briefcase";
            level_time = 200;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 7)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Kill the police gaurds from behind and take the secret Jail Map";

            level_time = 200;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 8)
        {
            ObjectivePanel.SetActive(true);
            ObjectivePanelText.text = "Well done agent, now go outside the jail kill all gaurds and find the police helicopter.";

            level_time = 200;
        }



    }

    // Use this for initialization
    void Start()
    {
        // An active object tagged CashAmount with a Text component must exist when the scene
        // starts; otherwise this lookup throws and CashAmount stays null for Update.
        CashAmount = GameObject.FindGameObjectWithTag("CashAmount").gameObject.GetComponent<Text>();
        GoogleGameAnalyticsAM.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "World_01", "Stage_01", "Current Level is  " + PlayerPrefs.GetInt("SelectedLevel"), 0);
    }

    /// <summary>
    /// Everything that GameComplete and Time_Counter need is set up here, so completion polling and
    /// the countdown begin only after this runs.
    /// </summary>
    public void ObjOKBtn()
    {
        ObjectivePanel.SetActive(false);

        if (PlayerPrefs.GetInt("SelectedLevel") == 0)
        {

            // The child index in both levels and PlayerPosition equals SelectedLevel, so level 3
            // activates levels child 3 and moves the player to PlayerPosition child 3.
            levels.transform.GetChild(0).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(0).gameObject.transform.position;
            // Level 0 gets 50000 seconds, far more than any other level.
            level_time = 50000;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 1)
        {
            levels.transform.GetChild(1).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(1).gameObject.transform.position;
            level_time = 70;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 2)
        {
            levels.transform.GetChild(2).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(2).gameObject.transform.position;
            level_time = 130;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 3)
        {
            levels.transform.GetChild(3).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(3).gameObject.transform.position;
            level_time = 150;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 4)
        {
            levels.transform.GetChild(4).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(4).gameObject.transform.position;
            level_time = 150;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 5)
        {
            levels.transform.GetChild(5).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(5).gameObject.transform.position;
            level_time = 150;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 6)
        {
            levels.transform.GetChild(6).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(6).gameObject.transform.position;
            level_time = 150;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 7)
        {
            levels.transform.GetChild(7).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(7).gameObject.transform.position;

            level_time = 200;
        }
        else if (PlayerPrefs.GetInt("SelectedLevel") == 8)
        {
            levels.transform.GetChild(8).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(8).gameObject.transform.position;

            level_time = 150;
        }

        else if (PlayerPrefs.GetInt("SelectedLevel") == 9)
        {
            levels.transform.GetChild(9).gameObject.SetActive(true);
            Player.transform.position = PlayerPosition.transform.GetChild(9).gameObject.transform.position;

            level_time = 350;
        }


        // These lookups come after the level is activated because FindGameObjectWithTag only
        // returns active objects; if several objects share a tag, only one of them is returned.
        TotalEnemies = GameObject.FindGameObjectWithTag("Enemies");
        TotalDoors = GameObject.FindGameObjectWithTag("DoorsTU");
        TotalKeys = GameObject.FindGameObjectWithTag("KeysTF");
        TotalCashtoCollect = GameObject.FindGameObjectWithTag("CashTC");
        cashcounter = 0;
        // Time_Counter shows level_time straight away, so it starts only after the branch above
        // has set this level's value.
        StartCoroutine(Time_Counter());
        // This Find runs before completeCheckOff is cleared; if no active object has that name, it
        // throws and completion polling never starts.
        GameObject.Find("vShooterDisplayWeapon_Standalone 1(Clone)").gameObject.SetActive(false);
        // Setting completeCheckOff false starts the per-frame completion polling in Update.
        completeCheckOff = false;
    }
    // Update is called once per frame
    void Update()
    {
      
        if (completeCheckOff == false)
        {
            // Invoke is queued every frame while completeCheckOff is false, so many GameComplete
            // calls stay pending; completeScreenShown keeps the completion screen from running twice.
            Invoke("GameComplete", 2f);
        }
        // EnemyDead and PlayerScript write CurrentCash straight to PlayerPrefs, so the label is
        // refreshed from there every frame rather than from cashcounter.
        CashAmount.text = PlayerPrefs.GetInt("CurrentCash").ToString();
        if (gameStopped == true)
        {
            Time.timeScale = 0f;
        }
    }

    public void GameComplete()
    {
        // Example: two enemies left under TotalEnemies keep this false even when doors, keys and
        // cash are all cleared; childCount also counts inactive children.
        if ((TotalEnemies.transform.childCount == 0) && (TotalDoors.transform.childCount == 0) && (TotalKeys.transform.childCount == 0) && (TotalCashtoCollect.transform.childCount == 0))
        {
            print("GameComplete");
            GameCompleteScreen();
            completeCheckOff = true;
        }
		// On level 8, once enemies and cash are cleared, door child 0 is enabled once. Enabling it
		// leaves TotalDoors.childCount unchanged, so full completion still waits until that
		// container has no children.
		if (level8DoorShown == false && PlayerPrefs.GetInt ("SelectedLevel") == 8 && TotalEnemies.transform.childCount == 0 && TotalCashtoCollect.transform.childCount == 0) {
			TotalDoors.transform.GetChild(0).gameObject.SetActive(true);
			level8DoorShown = true;
		}
            
    }

	/// <summary>
	/// completeScreenShown absorbs the extra pending GameComplete calls, and level8DoorShown keeps
	/// the level 8 door from being enabled again.
	/// </summary>
	bool completeScreenShown = false, level8DoorShown = false;
    public void GameCompleteScreen()
    {
        if (completeScreenShown == false)
        {
            print("GameCompleteCounter");
            GoogleGameAnalyticsAM.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "World_01", "Stage_01", "Current Level is  " + PlayerPrefs.GetInt("SelectedLevel"), 0);
            // Level 8 leaves SelectedLevel as it is; other levels advance it by one and raise opl
            // to match when opl is lower. Example: SelectedLevel 3 with opl 3 becomes
            // SelectedLevel 4 and opl 4; with opl 6, opl stays 6.
            if (PlayerPrefs.GetInt("SelectedLevel") != 8)
            {
                PlayerPrefs.SetInt("SelectedLevel", PlayerPrefs.GetInt("SelectedLevel") + 1);
                if (PlayerPrefs.GetInt("opl") < PlayerPrefs.GetInt("SelectedLevel"))
                {
                    PlayerPrefs.SetInt("opl", PlayerPrefs.GetInt("SelectedLevel"));
                }
            }

          
            // Example: CurrentCash 25 adds 25 + 100 = 125 to HighScore.
            PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("HighScore") + PlayerPrefs.GetInt("CurrentCash") + score);

            GameCompletePanel.SetActive(true);
            // gameStopped makes Update force timeScale to 0 every frame until Resume, Restrat or
            // Home clears it.
            gameStopped = true;
            completeScreenShown = true;
        }
    }

    /// <summary>
    /// Reached from Time_Counter when time runs out and from PlayerScript two seconds after the
    /// player's health hits zero.
    /// </summary>
    public void GameOverScreen()
    {
        GameOverPanel.SetActive(true);
        GoogleGameAnalyticsAM.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  " + PlayerPrefs.GetInt("SelectedLevel"), 0);

        gameStopped = true;
    }

    public void GamePauseScreen()
    {
        GamePausePanel.SetActive(true);
        // Setting gameStopped is enough to pause, because Update applies timeScale 0 on its next
        // run.
        gameStopped = true;
    }

    public void Resume()
    {
        GamePausePanel.SetActive(false);
        gameStopped = false;
        // gameStopped must be cleared before timeScale goes back to 1, or the next Update would set
        // it to 0 again.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// timeScale is global and survives a scene load, so it is reset to 1 before loading; otherwise
    /// the next scene would start frozen. Home follows the same order and loads MainMenu instead.
    /// </summary>
    public void Restrat()
    {

        Loading.SetActive(true);
        print("Game_Restart");
        gameStopped = false;
        Time.timeScale = 1f;
        AdManager.VideoAds();
        Application.LoadLevel("LevelSelection");
    }

    public void Home()
    {
        Loading.SetActive(true);
        print("Go To Home");
        gameStopped = false;
        Time.timeScale = 1f;
        AdManager.VideoAds();
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Restarts itself once per second instead of looping. WaitForSeconds uses scaled time, so the
    /// countdown stalls while timeScale is 0. Example: level_time 2 shows 2, drops to 1 and
    /// restarts; it then shows 1, drops to 0 and calls GameOverScreen, so the label never shows 0.
    /// </summary>
    public IEnumerator Time_Counter()
    {
        // Txt_Time is found by name on every tick, so an active object with that name and a Text
        // component must exist throughout the level.
        GameObject.Find("Txt_Time").GetComponent<Text>().text = level_time.ToString();
        yield return new WaitForSeconds(1f);
        level_time = level_time - 1;
        if (level_time > 0)
        {
            StartCoroutine(Time_Counter());
        }
        else
        {
            GameOverScreen();
        }

    }

    /// <summary>
    /// Only prints; CrouchSoundStop below does the same.
    /// </summary>
    public void CrouchSoundStart()
    {
        print("hello");
    }
    public void CrouchSoundStop()
    {
        print("hello");
    }
}
