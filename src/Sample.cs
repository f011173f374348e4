/*
 * Input helpers with no per-frame work; mouse1 and Aiming act only when called.
 */
using UnityEngine;

public class Sample : MonoBehaviour
{
    public GameObject Player;
    private bool Aim;
    private int counter;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
       

    }

    /// <summary>
    /// Logs only in the frame in which ControlFreak2 reports the left button pressed.
    /// </summary>
    public void mouse1()
    {
        if (ControlFreak2.CF2Input.GetMouseButtonDown(0))
        {
            Debug.Log("Pressed left click.");

        }
    }

    /// <summary>
    /// Toggles vShooterManager.alwaysAiming when rWeapon is set. Aim is this script's own record
    /// and is never read back from vShooterManager; it starts false, so the first call turns aiming
    /// on.
    /// </summary>
    public void Aiming()
    {

        if (Player.gameObject.GetComponent<vShooterManager>().rWeapon)
        {
            if (Aim == true)
            {
                print("Aim is active");
                Player.gameObject.GetComponent<vShooterManager>().alwaysAiming = false;
                Aim = false;
            }
            else if (Aim == false)
            {
                print("Aim is not active");
                Player.gameObject.GetComponent<vShooterManager>().alwaysAiming = true;
                Aim = true;
            }
        }
        else
        {
            print("You Have No weapon");
        }
    }


}
