/*
 * Drives the player character during a level. Awake picks the weapon from CurrentWeapon in
 * PlayerPrefs, and Update shows or hides it according to WeaponONOFF and watches health. Triggers
 * and collisions handle lasers, level-specific doors, pickups and cash, and cash goes straight to
 * PlayerPrefs for GamePlay to display. A door trigger swaps in the door-opening animator and
 * schedules opendoorAnim three seconds later, which restores the default animator and moves the
 * player through the door. Zero health queues GameOverScreen on the GamePlay found in Start.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.UI; public class PlayerScript : MonoBehaviour { 


    /// <summary>
    /// The door controller is swapped in by OnTriggerEnter while a door opens, and opendoorAnim
    /// swaps this default one back.
    /// </summary>
    public RuntimeAnimatorController PlayerDefaultAnimator;
    public RuntimeAnimatorController PlayerOpenDoorAnimator;
    /// <summary>
    /// weapons is the parent whose children are the selectable guns; CurrentWeapon is the one Awake
    /// enabled, or null when CurrentWeapon in PlayerPrefs is not 1 to 4.
    /// </summary>
    public GameObject weapons; public GameObject CurrentWeapon; public bool WeaponONOFF;
    private GamePlay GP;
    private bool gameOverQueued;
    // Use this for initialization
    void Awake() {


        // Weapon ids 1 to 4 map to weapons children 0 to 3; with 0 no weapon is enabled here.
        if (PlayerPrefs.GetInt("CurrentWeapon") == 1)
        {
            weapons.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            CurrentWeapon = weapons.gameObject.transform.GetChild(0).gameObject;
        }
        else if (PlayerPrefs.GetInt("CurrentWeapon") == 2)
        {
            weapons.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            CurrentWeapon = weapons.gameObject.transform.GetChild(1).gameObject;
        }
        else if (PlayerPrefs.GetInt("CurrentWeapon") == 3)
        {
            weapons.gameObject.transform.GetChild(2).gameObject.SetActive(true);
            CurrentWeapon = weapons.gameObject.transform.GetChild(2).gameObject;
        }
        else if (PlayerPrefs.GetInt("CurrentWeapon") == 4)
        {
            weapons.gameObject.transform.GetChild(3).gameObject.SetActive(true);
            CurrentWeapon = weapons.gameObject.transform.GetChild(3).gameObject;
        }

        
    }
    /// <summary>
    /// GP is only used by showgameoverscreen, which runs at least two seconds after a health check,
    /// so it is set by then.
    /// </summary>
    void Start () { GP = FindObjectOfType<GamePlay>(); }
    // Update is called once per frame
    void Update () {

        // Runs every frame, so WeaponONOFF alone decides whether weapons are shown. WeaponOn
        // enables the weapon that Awake chose.
        if (WeaponONOFF == false)
        {
            WeaponOff();
        }
        else
        {
            WeaponOn();
        }
		
        // gameOverQueued is set once the game-over Invoke is queued, so it is queued only once.
        if (gameOverQueued == false)
        {
            CheckPlayerhealth();
        }
        
    }

    public void WeaponOff()
    {
       // Turns off every child, CurrentWeapon included; because Update calls this or WeaponOn each
       // frame, the weapons follow WeaponONOFF within one frame.
       for(int p =0;p< weapons.transform.childCount; p++)
        {
            weapons.transform.GetChild(p).gameObject.SetActive(false);
        }
    }

    public void WeaponOn()
    {
        // When Awake chose no weapon, turning weapons on shows nothing.
        if (CurrentWeapon != null)
        {
            CurrentWeapon.SetActive(true);
        }
      
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "laser")
        {
            // CheckPlayerhealth picks up the zeroed health on the next Update, and GameOverScreen
            // follows two seconds later.
            gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth = 0;
        }

        else if (col.gameObject.tag == "OpenDoor")
        {
            
                // Only levels 2, 4, 5, 6 and 7 react to OpenDoor; on other levels the player
                // passes through the trigger with no effect. Child 1 of the trigger marks where
                // the player stands while the door opens.
                if (PlayerPrefs.GetInt("SelectedLevel")==2)
                {
               
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerOpenDoorAnimator;
                    gameObject.transform.position = col.gameObject.transform.GetChild(1).transform.position;
                    Destroy( col.gameObject.transform.GetChild(0).gameObject);
                    // Untagging stops the same trigger from restarting the sequence if the player
                    // enters it again during the three seconds.
                    col.gameObject.tag = "Untagged";
                    Invoke("opendoorAnim", 3);
                }
           else if (PlayerPrefs.GetInt("SelectedLevel") == 4)
            {

                gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerOpenDoorAnimator;
                gameObject.transform.position = col.gameObject.transform.GetChild(1).transform.position;
                Destroy(col.gameObject.transform.GetChild(0).gameObject);
                col.gameObject.tag = "Untagged";
                Invoke("opendoorAnim", 3);
            }
            else if (PlayerPrefs.GetInt("SelectedLevel") == 5)
            {

                gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerOpenDoorAnimator;
                gameObject.transform.position = col.gameObject.transform.GetChild(1).transform.position;
                Destroy(col.gameObject.transform.GetChild(0).gameObject);
                col.gameObject.tag = "Untagged";
                Invoke("opendoorAnim", 3);
            }
            else if (PlayerPrefs.GetInt("SelectedLevel") == 6)
            {
                // Levels 6 and 7 also match child 1's rotation and hide child 0 rather than
                // destroying it.
                col.gameObject.tag = "Untagged";
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerOpenDoorAnimator;
                gameObject.transform.position = col.gameObject.transform.GetChild(1).transform.position;
                gameObject.transform.rotation = col.gameObject.transform.GetChild(1).transform.rotation;
                Invoke("opendoorAnim", 3);
            }
            else if (PlayerPrefs.GetInt("SelectedLevel") == 7)
            {
                col.gameObject.tag = "Untagged";
                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerOpenDoorAnimator;
                gameObject.transform.position = col.gameObject.transform.GetChild(1).transform.position;
                gameObject.transform.rotation = col.gameObject.transform.GetChild(1).transform.rotation;
                Invoke("opendoorAnim", 3);
               
        }
        }
       
        // These checks are separate ifs, but a door trigger has already been untagged above, so it
        // cannot also match here.
        if(col.gameObject.tag == "Usb")
        {
            GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();

            Destroy(col.gameObject);
        }

        if (col.gameObject.tag == "level9")
        {
            // The whole parent of the level9 trigger is removed, not just the trigger.
            Destroy(col.gameObject.transform.parent.gameObject);
        }
            
    }

    /// <summary>
    /// Door object names are one above SelectedLevel: level 2 uses Doorlevel3 and level 7 uses
    /// Doorlevel8. Levels 2 and 4 enable the animators on door children 1 and 2, and levels 5 to 7
    /// only on child 1; each then moves the player to door child 0. GameObject.Find returns null
    /// when no active object has that name, and the next line then throws.
    /// </summary>
    public void opendoorAnim()
    {
		if (PlayerPrefs.GetInt("SelectedLevel") == 2)
        {
            print("ia ma in");
            gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerDefaultAnimator;
			GameObject door = GameObject.Find("Doorlevel3").gameObject;
			door.gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			door.gameObject.transform.GetChild(2).gameObject.GetComponent<Animator>().enabled = true;
			gameObject.transform.position = door.transform.GetChild(0).gameObject.transform.position;	
		}
		else if (PlayerPrefs.GetInt("SelectedLevel") == 4)
		{
			print("ia ma in");
			gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerDefaultAnimator;
			GameObject door = GameObject.Find("Doorlevel5").gameObject;
			door.gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			door.gameObject.transform.GetChild(2).gameObject.GetComponent<Animator>().enabled = true;
			gameObject.transform.position = door.transform.GetChild(0).gameObject.transform.position;
		}
		else if (PlayerPrefs.GetInt("SelectedLevel") == 5)
		{
			print("ia ma in");
			gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerDefaultAnimator;
			GameObject door = GameObject.Find("Doorlevel6").gameObject;
			door.gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			gameObject.transform.position = door.transform.GetChild(0).gameObject.transform.position;
		}
		else if (PlayerPrefs.GetInt("SelectedLevel") == 6)
		{
			print("ia ma in");
			gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerDefaultAnimator;
			GameObject door = GameObject.Find("Doorlevel7").gameObject;
			door.gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			gameObject.transform.position = door.transform.GetChild(0).gameObject.transform.position;
		}
		else if (PlayerPrefs.GetInt("SelectedLevel") == 7)
		{
			print("ia ma in");
			gameObject.GetComponent<Animator>().runtimeAnimatorController = PlayerDefaultAnimator;
			GameObject door = GameObject.Find("Doorlevel8").gameObject;
			door.gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
			gameObject.transform.position = door.transform.GetChild(0).gameObject.transform.position;
		}
    }

    /// <summary>
    /// Only level 6 does anything: the friend gets its CharacterController and TraficAI turned on
    /// and plays Run, the Thankyou audio plays, and the friend is destroyed 15 seconds later.
    /// </summary>
    public void EscapeFriend()
    {
        if (PlayerPrefs.GetInt("SelectedLevel") == 6)
        {
            GameObject friend = GameObject.Find("FriendTE").gameObject;
            friend.gameObject.GetComponent<CharacterController>().enabled = true;
            friend.gameObject.GetComponent<Animator>().Play("Run");
            friend.gameObject.GetComponent<TraficAI>().enabled = true;
            GameObject.Find("Thankyou").gameObject.GetComponent<AudioSource>().Play();
            Destroy(friend, 15);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Each Cash collision adds 5; for example, three pickups after one enemy reward of 10
        // leave CurrentCash at 25.
        if (col.gameObject.tag == "Cash")
        {
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 5);
            // Destroy takes effect at the end of the frame, so the tag is cleared first to stop
            // another collision in the same frame from paying again.
            col.gameObject.tag = "Untagged";
            print("Yuppy i got cash");
            GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();
            Destroy(col.gameObject);
        }

        else if (col.gameObject.tag == "Key")
        {
            // Keys give no cash; they are untagged and destroyed in the same order as cash.
            col.gameObject.tag = "Untagged";
            print("Yuppy i got key");
            GameObject.Find("CollectSound").gameObject.GetComponent<AudioSource>().Play();
            Destroy(col.gameObject);
        }

    }

    void CheckPlayerhealth()
    {
        // Health at or below zero queues the game over screen after two seconds; gameOverQueued in
        // Update stops it from being queued again each frame.
        if (gameObject.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth <= 0)
        {
            Invoke("showgameoverscreen", 2);
            gameOverQueued = true;
        }
    }

    /// <summary>
    /// Invoked by name from CheckPlayerhealth.
    /// </summary>
    void showgameoverscreen()
    {
        GP.GameOverScreen();
    }

    /// <summary>
    /// Only prints.
    /// </summary>
    public void CrouchSoundStart()
    {
        print("hello");
    }
}
