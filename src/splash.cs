using UnityEngine;
using UnityEngine.SceneManagement;
public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Invoke finds the method by name, so renaming MainScene breaks this with no compile
		// error.
		Invoke ("MainScene", 3f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void MainScene() {
		
		Application.LoadLevel("MainMenu");
	}
}
