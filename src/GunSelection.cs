/*
 * Runs a gun selection screen where one gun model and its spec panel are shown at a time. The
 * player can step through the guns, buy the one on display, confirm a choice, or trade cash for
 * gold. The index i ties this together: the carousel methods and Ok move it through ActiveCras,
 * Update reads it each frame to price the gun and pick the buttons, and Unlock and Select store it
 * in PlayerPrefs. Balances and unlock flags are read straight from PlayerPrefs rather than held in
 * fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GunSelection : MonoBehaviour {
    public Vector3 offset;
    /// <summary>
    /// Gun models, indexed in step with gunsSpecs and prices; the carousel methods use indices 0 to
    /// 4 directly, so all three arrays need at least five entries.
    /// </summary>
    public Transform[] guns;
    public GameObject[] gunsSpecs;

    /// <summary>
    /// Index of the gun on display; Update prices it, Unlock writes its unlock key and Select saves
    /// it as CurrentWeapon.
    /// </summary>
    int i;
    /// <summary>
    /// Cost per gun, indexed like guns; a price of 0 makes that gun selectable without buying it.
    /// </summary>
    public int[] prices;
    public GameObject unlockbtn;
    public GameObject lockBtn;
    /// <summary>
    /// Copied from prices[i] in Update, so Unlock charges the price of whichever gun was on display
    /// during the last frame.
    /// </summary>
    int currGunPrice;
    public Text price;
    public Text price2;
    public Text gold;
    public Text cash;
    public Text  playerLvl;
    float lvlImageFill;
    public GameObject selectbtn;
    public GameObject cashDialog;
    public GameObject storeDialog;



    public float speed = 2.5f;
    /// <summary>
    /// Carousel position from 0 to 4, stepped by ActiveWeapons and ActiveWeaponsPrevious; any other
    /// value matches no branch in either method.
    /// </summary>
    int current;
    public GameObject loadingScreenBG;
    public Image fillImage;


    int resumeGunIndex;
    /// <summary>
    /// Load started by LoadTheLevel and polled each frame by LoadLevelWithRealProgressBar.
    /// </summary>
    AsyncOperation ao;


    // ---------------------------Extras ---------------------------------\\

    public GameObject FreeGoldIcon;

    // ---------------Rewarded Video--------------------\\
    public GameObject RVloadingPanel;
    public GameObject RVFailurePanel;

    void Start()
    {

        // The 3 second WaitForSeconds and Invoke delays on this screen run on scaled time and
        // would never fire at a time scale of zero.
        Time.timeScale = 1;
        cashDialog.SetActive(false);
        storeDialog.SetActive(false);
        PlayerPrefs.SetInt("FirstTime", 1);
        // With current at 0 this shows gun 1 and sets i to 1, so the screen opens on the second
        // gun.
        ActiveWeapons();
    }

    void Update()
    {
        // The cash label shows the HighScore balance, the same value Unlock spends.
        cash.text = PlayerPrefs.GetInt("HighScore").ToString();




        // Wraps i around the ends of guns, e.g. an i of -1 becomes guns.Length - 1; only an
        // overshoot of exactly one step is caught.
        if (i < 0)
        {
            i = guns.Length -1;
        }
        if (i == guns.Length)
        {
            i = 0;
        }
        // currGunPrice is only assigned below, so these texts use the value from the previous
        // frame.
        if (currGunPrice == 0 || PlayerPrefs.GetInt("Unlocked" + i)==i)
        {
            price.text = " ";
            price2.text = " ";
        }
        else
        {
            price2.text = "Price";
            price.text = currGunPrice.ToString();
        }
        // prices must be at least as long as guns, or this throws once i reaches an index that
        // prices lacks.
        currGunPrice = prices[i];
        // A gun counts as owned when it is free or its key Unlocked<i> holds i; since GetInt
        // returns 0 for a missing key, gun 0 always passes. Owned guns offer Select, the others
        // the lock and Unlock buttons.
        if (currGunPrice == 0 || PlayerPrefs.GetInt("Unlocked" + i) == i)
        {

            unlockbtn.SetActive(false);
            lockBtn.SetActive(false);
            selectbtn.SetActive(true);

        }
        else
        {
            lockBtn.SetActive(true);
            unlockbtn.SetActive(true);
            selectbtn.SetActive(false);
        }
    }

    public void Unlock()
    {
        // Pays from the HighScore balance: with 1200 saved and a price of 1000, the balance drops
        // to 200 and, for gun 3, Unlocked3 is set to 3.
        if (PlayerPrefs.GetInt("HighScore") >= currGunPrice)
        {
            PlayerPrefs.SetInt("HighScore", (PlayerPrefs.GetInt("HighScore") - currGunPrice));
            PlayerPrefs.SetInt("Unlocked" + i, i);
            // Each purchase also writes 0 to unlockedLevels.
            PlayerPrefs.SetInt("unlockedLevels", 0);

        }
        else
        {

            // Guns are hidden so the store dialog is not covered; Ok brings the current gun back.
            HideAllGuns();
            storeDialog.SetActive(true);
        }

    }

    public void Ok( )
    {
        // Shows gun i again after HideAllGuns emptied the stage for a dialog.
        ActiveCras(i);
        storeDialog.SetActive(false);
        cashDialog.SetActive(false);
    }
    /// <summary>
    /// Called by name through Invoke in Select, so renaming it stops the scene change.
    /// </summary>
    void Play_Button1()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void Select()
    {

        // GameObject.Find sees only active objects; with no active object named Player this line
        // throws and nothing after it runs.
        GameObject.Find("Player").gameObject.SetActive(false);
        loadingScreenBG.SetActive(true);
        Time.timeScale = 1;
        HideAllGuns();

        PlayerPrefs.SetInt("CurrentWeapon", i);

        // LevelSelection loads 3 seconds later while the loading screen stays up.
        Invoke("Play_Button1",3f);


    }


    public void PreviousLevel()
    {
        HideAllGuns();
        loadingScreenBG.gameObject.SetActive(true);
        // back_Button waits 3 seconds of scaled time before loading MainMenu; the time scale below
        // is set in the same frame, before the wait is first checked.
        StartCoroutine(back_Button());
        Time.timeScale = 1;
    }

    /// <summary>
    /// a is a build index, passed straight to SceneManager.LoadSceneAsync.
    /// </summary>
    public void  LoadTheLevel(int a)
    {
        loadingScreenBG.gameObject.SetActive(true);

        print("i am playin");
        Time.timeScale = 1;
        fillImage.gameObject.SetActive(true);
        StartCoroutine(LoadLevelWithRealProgressBar(a));
    }


    IEnumerator back_Button()
    {

        yield return new WaitForSeconds(3f);
        AsyncOperation asyn = SceneManager.LoadSceneAsync("MainMenu");
        yield return asyn;
    }

    IEnumerator LoadLevelWithRealProgressBar(int a)
    {
        // While activation is pending, Unity reports load progress up to 0.9; the bar snaps to
        // full at exactly 0.9 so it does not stall just short of the end before isDone.
        ao = SceneManager.LoadSceneAsync(a);
        ao.allowSceneActivation = true;
        while(!ao.isDone)
        {
            fillImage.fillAmount = ao.progress;
            if (ao.progress == 0.9f)
                fillImage.fillAmount = 1;
            yield return null;
        }
    }


    /// <summary>
    /// Each branch steps current back in the cycle 0→4→3→2→1→0 and then calls ActiveCras(current). That
    /// call leaves only guns[current] visible, so the SetActive lines above it do not decide the
    /// result. Example: from current 3 the view ends on gun 2.
    /// </summary>
    public void ActiveWeaponsPrevious()
    {
        // The print calls only log current and i.
        if (current == 0)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(true);
            gunsSpecs[4].gameObject.SetActive(true);


            current = 4;
            ActiveCras(current);
            print(current);
            print(i);
        }

        else if (current == 1)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(true);
            gunsSpecs[3].gameObject.SetActive(true);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current = 0;
            ActiveCras(current);

            print(current);
            print(i);
        }



        else if (current == 2)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(true);
            gunsSpecs[2].gameObject.SetActive(true);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current = 1;
            ActiveCras(current);

            print(current);
            print(i);
        }

        else if (current == 3)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(true);
            gunsSpecs[1].gameObject.SetActive(true);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current = 2;
            ActiveCras(current);

            print(current);
            print(i);
        }

        else if (current == 4)
        {

            current = 3;

            guns[0].gameObject.SetActive(true);
            gunsSpecs[0].SetActive(true);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(true);
            gunsSpecs[4].gameObject.SetActive(true);
            ActiveCras(current);
            print(current);

            print(i);
        }

    }







    /// <summary>
    /// This walks the cycle of ActiveWeaponsPrevious the other way: current is advanced, then ActiveCras
    /// shows guns[current]. From 4 it wraps to gun 0.
    /// </summary>
    public void ActiveWeapons()
    {


        // Only values 0 to 4 match a branch, so any other current leaves the view and i unchanged.
        if (current == 0)

        {

            guns[0].gameObject.SetActive(true);
            gunsSpecs[0].SetActive(true);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);

            current++;
            ActiveCras(current);

            print(current);
            print(i);
        }

        else if (current == 1)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(true);
            gunsSpecs[1].gameObject.SetActive(true);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current++;
            ActiveCras(current);

            print(current);
            print(i);
        }
        else if (current == 2)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(true);
            gunsSpecs[2].gameObject.SetActive(true);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current++;
            ActiveCras(current);

            print(current);
            print(i);
        }
        else if (current == 3)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(true);
            gunsSpecs[3].gameObject.SetActive(true);
            guns[4].gameObject.SetActive(false);
            gunsSpecs[4].gameObject.SetActive(false);
            current = 4;
            ActiveCras(current);

            print(current);
            print(i);
        }

        else if (current == 4)
        {
            guns[0].gameObject.SetActive(false);
            gunsSpecs[0].SetActive(false);
            guns[1].gameObject.SetActive(false);
            gunsSpecs[1].gameObject.SetActive(false);
            guns[2].gameObject.SetActive(false);
            gunsSpecs[2].gameObject.SetActive(false);
            guns[3].gameObject.SetActive(false);
            gunsSpecs[3].gameObject.SetActive(false);
            guns[4].gameObject.SetActive(true);
            gunsSpecs[4].gameObject.SetActive(true);
            current=0;
            ActiveCras(current);
            print(current);
            print(i);
        }
    
    }

    /// <summary>
    /// Shows guns[j] and gunsSpecs[j] and hides every other pair; a j outside 0 to guns.Length - 1
    /// hides all of them yet still stores j in i.
    /// </summary>
    public void ActiveCras(int j)
    {
        i = j;
        // gunsSpecs is indexed with the same a, so it must be at least as long as guns.
        for (int a = 0; a < guns.Length; a++)
        {
            if (a == j)
            {
                guns[a].gameObject.SetActive(true);
                gunsSpecs[a].SetActive(true);
            }
            else
            {
                guns[a].gameObject.SetActive(false);
                gunsSpecs[a].SetActive(false);
            }
        }
    }



    public void Buy50GoldOffer()
    {
        // Each gold offer follows one pattern: if the Cash balance covers the cost it is deducted
        // and Gold is credited, here 500 cash for 50 gold; otherwise the store closes and the cash
        // dialog opens.
        if (PlayerPrefs.GetInt("Cash") >= 500)
        {
            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") - 500));
            PlayerPrefs.SetInt("Gold", (PlayerPrefs.GetInt("Gold") + 50));
        }
        else
        {
            storeDialog.SetActive(false);
            cashDialog.SetActive(true);
        }


    }



    public void Buy100GoldOffer()
    {
        // 800 cash for 100 gold.
        if (PlayerPrefs.GetInt("Cash") >= 800)
        {
            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") - 800));
            PlayerPrefs.SetInt("Gold", (PlayerPrefs.GetInt("Gold") + 100));
        }

        else
        {
            storeDialog.SetActive(false);
            cashDialog.SetActive(true);
        }

    }     
    public void Buy200GoldOffer()
    {
        // 1500 cash for 200 gold.
        if (PlayerPrefs.GetInt("Cash") >= 1500)
        {
            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") - 1500));
            PlayerPrefs.SetInt("Gold", (PlayerPrefs.GetInt("Gold") + 200));
        }
        else
        {
            storeDialog.SetActive(false);
            cashDialog.SetActive(true);
        }
    }
    public void Buy400GoldOffer()
    {
        // 2500 cash for 400 gold.
        if (PlayerPrefs.GetInt("Cash") >= 2500)
        {
            PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") - 2500));
            PlayerPrefs.SetInt("Gold", (PlayerPrefs.GetInt("Gold") + 400));
        }
        else
        {
            storeDialog.SetActive(false);
            cashDialog.SetActive(true);
        }
    }

    void HideAllGuns()
    {

        // Only gun models are hidden; the gunsSpecs panels keep whatever state they had.
        for (int a = 0; a < guns.Length; a++)
        {
            guns[a].gameObject.SetActive(false);
        }

    }

    public void ShowStore()
    {
        // Gun models are hidden while the store is open; Ok restores the current one.
        HideAllGuns();
        storeDialog.SetActive(true);
        cashDialog.SetActive(false);

    }







    public void openvedioGoldPanel()
    {
        FreeGoldIcon.SetActive(true);
    }

    public void ClosevedioGoldPanel()
    {
        FreeGoldIcon.SetActive(false);
    }





    public void ShowRewardedVideo()
    {
        RVloadingPanel.SetActive(false);

    }
    public void Rewarded_Video_AdLoading()
    {
        RVloadingPanel.SetActive(true);
        // ShowRewardedVideo is invoked by name after a fixed 3 seconds and only hides the loading
        // panel again.
        Invoke("ShowRewardedVideo", 3f);
    }

    public void Rewarded_Video_Ad_Fail()
    {
        // Swaps the loading panel for the failure panel; Rewarded_Video_Ad_Fail_PanelsClose hides
        // both.
        RVloadingPanel.SetActive(false);
        RVFailurePanel.SetActive(true);
    }

    public void Rewarded_Video_Ad_Fail_PanelsClose()
    {
        RVloadingPanel.SetActive(false);
        RVFailurePanel.SetActive(false);
    }
}
