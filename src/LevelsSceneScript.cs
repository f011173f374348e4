/*
 * Level select screen: enables the level buttons up to the stored opl value, stores the chosen
 * level in SelectedLevel and loads the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsSceneScript : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject Loading;

    // Use this for initialization
    void Start()
    {
        // Unlocks indices 0 through opl inclusive, so opl 3 enables four buttons; an opl of
        // levels.Length or more runs past the end of the array and throws.
        for (int lastUnlocked = PlayerPrefs.GetInt("opl"),k=0; k <=lastUnlocked; k++)
        {
             levels[k].GetComponent<Button>().interactable = true;
        }
        ConsoliAds.Instance.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("MainMenu");
        }

    }

    public void Selectedlevel(int lvl)
    {
        // Level 0 loads Cutscn instead of GamePlay.
        if (lvl == 0)
        {
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            Application.LoadLevel("Cutscn");
            Loading.SetActive(true);
        }

        else
        {
            PlayerPrefs.SetInt("SelectedLevel", lvl);
            Application.LoadLevel("GamePlay");
            Loading.SetActive(true);

        }

    }

    public void Back()
    {
        AdManager.Ads();
        Application.LoadLevel("Gun_Selection");
    }
}
