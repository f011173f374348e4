using UnityEngine;

public class OpenDoor : MonoBehaviour {

	public GameObject Currentdoor;

	// Use this for initialization
	void Start () {
   
		// Plays the Open state as soon as the component starts; Currentdoor needs an Animator with
		// that state.
		Currentdoor.gameObject.GetComponent<Animator>().Play("Open");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
