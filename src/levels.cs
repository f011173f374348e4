using UnityEngine;

public class levels : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The level number is saved before loading so GamePlay can read it back.
	/// </summary>
	public void Selectedlevel(int lvl) {
		PlayerPrefs.SetInt ("SelectedLevel",lvl);
		Application.LoadLevel("GamePlay");
	}
}
