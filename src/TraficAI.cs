/*
 * Drives a CharacterController around a loop of waypoints taken from the children of Points. Each
 * frame it turns toward the current waypoint and moves at a fixed speed with a downward gravity
 * term. When Human is false it also spins four wheel transforms every frame.
 */
using UnityEngine;

public class TraficAI : MonoBehaviour {
    public int gravity = 10;
    public float Tyer_speed = 200;
    public Transform[] tyer;


	public  GameObject Points;
    public Transform[] wayPoints;
    public int rotationSpeed;

    public bool check;

    public  float speed;

	CharacterController cc;

    Vector3 direction;

    Transform destination;

    bool canIMove;
    private int index;

    public bool Human;

	void Awake()
	{
		// wayPoints is filled by index and never resized, so it must already be at least as long
		// as Points' child count.
		for (int i = 0; i < Points.transform.childCount; i++) {
			wayPoints [i]= (Points.transform.GetChild (i).transform);
		}
	}



	// Use this for initialization
	void Start () {


		
        canIMove = true;
        index = 0;
        cc = GetComponent<CharacterController>();
        destination = wayPoints[index];
	}

	// Update is called once per frame
	void Update () {
		if (canIMove) {
            QuickMove(destination);
          
        }

		if (Vector3.Distance (transform.position, destination.position) < 2f) {
            // At the last waypoint, index reaches Length and destination stays put. On the next
            // frame, still within 2 units, index wraps to 0.
            if (index < wayPoints.Length)
            {
                index++;
            }
            else
            {
                index = 0;
            }

            if (index < wayPoints.Length)
            {
                destination = wayPoints[index];
            }
		}

        if (Human == false)
        {
            tyer[0].transform.Rotate(Tyer_speed, 0, 0);
            tyer[1].transform.Rotate(Tyer_speed, 0, 0);
            tyer[2].transform.Rotate(Tyer_speed, 0, 0);
            tyer[3].transform.Rotate(Tyer_speed, 0, 0);
        }

      
    }

    void QuickMove(Transform t)
    {
        direction = t.position - transform.position;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(t.position -
            transform.position), Time.deltaTime * rotationSpeed);
		direction= direction.normalized;
		// With gravity 10 at 0.02 s per frame, the unit direction loses 0.2 in y before it is
		// scaled by deltaTime*speed.
		direction.y-=gravity*Time.deltaTime;

		cc.Move (direction*Time.deltaTime*speed);


    }

     void Rotate_Tyer() {
            
        for (int i = 0; i < tyer.Length; i++) {
            tyer[i].transform.Rotate(200, 0, 0);
        }

    }
}
