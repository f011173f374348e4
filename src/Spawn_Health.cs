using UnityEngine;

/// <summary>
/// Drops one pickup when the enemy this is attached to is nearly dead; Cash wins over Key if both
/// are set.
/// </summary>
public class Spawn_Health : MonoBehaviour {

	GameObject TotalCashtoCollect, TotalKeyCollect;

	public bool Cash, Key;

	bool dropped;

	// Use this for initialization
	void Start () {
		// Both tagged parents must exist when Start runs; the drops are parented under them.
		TotalCashtoCollect = GameObject.FindGameObjectWithTag("CashTC");
		TotalKeyCollect = GameObject.FindGameObjectWithTag("KeysTF");
	}

	// Update is called once per frame
    void Update()

    {
		// dropped makes this fire once; with neither Cash nor Key set, dropped stays false and the
		// check repeats each frame.
		if(!dropped && gameObject.GetComponent<Invector.v_AIController>().currentHealth <= 1f) {



			if(Cash == true) {
				GameObject cashPickup = Instantiate(Resources.Load<GameObject>("Pickup_Doller"));
				cashPickup.transform.position = gameObject.transform.position;
				// Final drop spot is offset (+1, +3, +1) from the enemy.
				cashPickup.transform.position = new Vector3(transform.position.x + 1f, transform.position.y + 3f, transform.position.z + 1f);
				cashPickup.transform.parent = TotalCashtoCollect.transform;
				dropped = true;
			}
			else if(Key == true) {
				GameObject keyPickup = Instantiate(Resources.Load<GameObject>("Pickup_Key"));
				keyPickup.transform.position = gameObject.transform.position;
				keyPickup.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
				keyPickup.transform.parent = TotalKeyCollect.transform;
				dropped = true;
			}

        }
    }
    public	void SpawanObj () {

	}
}
