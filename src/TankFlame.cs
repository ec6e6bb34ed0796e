using UnityEngine;

public class TankFlame : MonoBehaviour {

public GameObject flame;
public Transform truck;

	// Use this for initialization
	void Start () {

		flame.SetActive (true);

		// Counts the tank kill, disables its AI and collider, and adds 100 coins to both totals.
		GlobalScript.DieTanks++;

		GetComponent<enem>().enabled=false;
		gameObject.GetComponent<BoxCollider>().enabled=false;


		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")+100);
		PlayerPrefs.SetInt("LevelCash",PlayerPrefs.GetInt("LevelCash")+100);
	}
	
	// Update is called once per frame
	void Update () {





	}
}
