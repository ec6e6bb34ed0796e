using UnityEngine;

public class fanRotation: MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {

// Spins 500 degrees per second about local Y, independent of frame rate.
transform.Rotate(0,500 * Time.deltaTime,0);

	}
}
