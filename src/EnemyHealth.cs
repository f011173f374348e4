using UnityEngine;

public class EnemyHealth : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged PlayerBullet deal damage; each trigger entry applies one
        // Takedamage call.
        if (col.gameObject.tag == "PlayerBullet")
        {
            print("bullet dedection ok");
            gameObject.GetComponent<AIBehaviourSik>().Takedamage();
            print(gameObject.GetComponent<AIBehaviourSik>().currentHealth);
        }
    }
}
