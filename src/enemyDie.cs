/*
 * Plays an enemy's death. Start stops its enem from shooting and sets the static died flag, which
 * every enem checks before spawning impacts. 1.8 seconds later StopAnimation credits a gangster
 * kill and 50 cash, then disables this component.
 */
using UnityEngine;

public class enemyDie : MonoBehaviour {

public static bool died;
	
	// Use this for initialization
	void Start () {

		GetComponent<Animation>().Play("Death");
		died=true;
gameObject.GetComponent<enem>().enabled=false;
Invoke("StopAnimation",1.8f);
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	void StopAnimation()
	{
	died=true;

	GetComponent<Animation>().Stop();
	
	Debug.Log("Animation is stop");

		GlobalScript.DieGangsters++;
		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")+50);
		PlayerPrefs.SetInt("LevelCash",PlayerPrefs.GetInt("LevelCash")+50);
	gameObject.GetComponent<enem>().bullet_Impact_Prefab.gameObject.SetActive(false);

		gameObject.GetComponent<enemyDie>().enabled=false;


	}



}
