/*
 * Tracks targets and draws the crosshair. Start counts enemies from their tags, then overrides
 * that count by scene name. Update shows kills against the total and schedules Success one second
 * after they match, and OnGUI draws the crosshair. DrawAttack and DrawPointer turn the muzzle
 * spark selected by GlobalScript.spark on and off, together with the shot flag the crosshair
 * depends on.
 */
using UnityEngine;

public class attack : MonoBehaviour {

	public GameObject gun, gunSpark, tankSpark;

	public Texture pointerTexture;

public TextMesh enemyCount;
	
	public static bool att;

	RaycastHit hit;
	Ray ray;

	// Use this for initialization
	void Start () {



		GlobalScript.shot = 0;
		att = false;

		// The tag count only holds in scenes not named Level1 to Level5, because those set fixed
		// totals below.
		GlobalScript.Enemies=GameObject.FindGameObjectsWithTag("enemy").Length
				+GameObject.FindGameObjectsWithTag("truck").Length
				+GameObject.FindGameObjectsWithTag("helicopter").Length 
				+ GameObject.FindGameObjectsWithTag("tank").Length;

	
		Debug.Log(GlobalScript.Enemies);

		if(Application.loadedLevelName == "Level1")
		{
		GlobalScript.Enemies=4;
		Debug.Log(GlobalScript.Enemies);
		}

		if(Application.loadedLevelName == "Level2")
		{
		GlobalScript.Enemies=3;
		Debug.Log(GlobalScript.Enemies);
		}

		if(Application.loadedLevelName == "Level3")
		{
		GlobalScript.Enemies=5;
		Debug.Log(GlobalScript.Enemies);
		}

		if(Application.loadedLevelName == "Level4")
		{
		GlobalScript.Enemies=4;
		Debug.Log(GlobalScript.Enemies);
		}

		if(Application.loadedLevelName == "Level5")
		{
		GlobalScript.Enemies=10;
		Debug.Log(GlobalScript.Enemies);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
enemyCount.text="Targets: "+GlobalScript.DieEnemies.ToString()+"/"+GlobalScript.Enemies.ToString();

		// GlobalScript rebuilds DieEnemies each frame; the IsInvoking check keeps a single Success
		// call pending at a time.
		if(GlobalScript.Enemies == GlobalScript.DieEnemies && !IsInvoking("Success"))
		{
		Debug.Log("Task Complete");
		Invoke("Success",1f);
		}



	}
	





	void OnGUI()
	{

if(GlobalScript.shot == 0 || PlayerPrefs.GetInt("cameraView") == 1)
{

	// Screen.width / 2.05 puts the 40-pixel crosshair slightly right of center: at 1025 pixels
	// wide it starts at x 500.
	GUI.DrawTexture(new Rect((Screen.width / 2.05f), (Screen.height / 2.1f), 40, 40), pointerTexture, ScaleMode.StretchToFill,true, 10F);

}





	}



	

	void DrawAttack(){


	att = true;

	GlobalScript.shot=1;

	if(GlobalScript.spark==0)
	{
	gunSpark.SetActive(true);
	}
	if(GlobalScript.spark==1)
	{
	tankSpark.SetActive (true);
	}



	}



	void DrawPointer()
	{
	if(GlobalScript.spark==0)
	{
	

	gunSpark.SetActive(false);
	Debug.Log("Spark is 0");
	}
	if(GlobalScript.spark==1)
	{
		tankSpark.SetActive (false);
		Debug.Log("Spark is 1");

	}

att =false;
	GlobalScript.shot = 0;

	}








void Success(){


GameObject.Find("Plane1").GetComponent<GameDialogs>().Dia_Success();


}






}
