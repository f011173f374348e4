using UnityEngine;

public class HeadShotHealth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	  
	}

    /// <summary>
    /// This has no body, so calling it changes nothing.
    /// </summary>
    public void HeadShotDead()
    {
    }
}
