using UnityEngine;

/// <summary>
/// Drops one pickup when the enemy this is attached to is nearly dead; Cash wins over Key if both
/// are set.
/// </summary>
public class Spawn_Health : MonoBehaviour {

	GameObject TotalCashtoCollect, TotalKeyCollect;

	public bool Cash, Key;

	bool H;

	// Use this for initialization
	void Start () {
		// Both tagged parents must exist when Start runs; the drops are parented under them.
		TotalCashtoCollect = GameObject.FindGameObjectWithTag("CashTC");
		TotalKeyCollect = GameObject.FindGameObjectWithTag("KeysTF");
	}

	// Update is called once per frame
    void Update()

    {
		// H makes this fire once; with neither Cash nor Key set, H stays false and the check
		// repeats each frame.
		if(!H && gameObject.GetComponent<Invector.v_AIController>().currentHealth <= 1f) {



			if(Cash == true) {
				GameObject Doller = Instantiate(Resources.Load<GameObject>("Pickup_Doller")) as GameObject;
				Doller.transform.position = gameObject.transform.position;
				// Final drop spot is offset (+1, +3, +1) from the enemy.
				Doller.transform.position = new Vector3(transform.position.x + 1f, transform.position.y + 3f, transform.position.z + 1f);
				Doller.transform.parent = TotalCashtoCollect.transform;
				H = true;
			}
			else if(Key == true) {
				GameObject Key = Instantiate(Resources.Load<GameObject>("Pickup_Key")) as GameObject;
				Key.transform.position = gameObject.transform.position;
				Key.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
				Key.transform.parent = TotalKeyCollect.transform;
				H = true;
			}

        }
    }
    public	void SpawanObj () {

	}
}
