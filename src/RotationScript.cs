using UnityEngine;

public class RotationScript : MonoBehaviour {

	public float x;
	public float y;
	public float z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// x, y and z are rates in degrees per second, because each is scaled by deltaTime.
		transform.Rotate (x*Time.deltaTime, y*Time.deltaTime, z*Time.deltaTime);
	
	}
}
