using UnityEngine;

/// <summary>
/// Holds a pointer texture only, and its callbacks are empty.
/// </summary>
public class cam1233 : MonoBehaviour {
	
	public Texture2D pointerTexture;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

		
	}
	
	void OnGUI()
	{
	}
}
