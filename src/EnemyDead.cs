using UnityEngine;

public class EnemyDead : MonoBehaviour {

    public float timeofDeath;

    private GamePlay GP;
    private bool rewardPaid;

	// Use this for initialization
	void Start ()
    {
        GP = FindObjectOfType <GamePlay> ();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // rewardPaid latches after the first frame with zero health, so the 10 cash reward is paid
        // once even though the object lingers for timeofDeath seconds.
        if (!rewardPaid && GetComponent<Invector.v_AIController> ().currentHealth <= 0)
        {
            PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 10);
            Destroy(gameObject, timeofDeath);
            rewardPaid = true;
        }
	}
}
