/*
 * Holds static kill counters and flags that the gameplay scripts share. Start clears the counters
 * and the level cash. Each frame it shows total cash and sets DieEnemies to tanks plus trucks plus
 * gangsters, with helicopters left out.
 */
using UnityEngine;

public class GlobalScript : MonoBehaviour
{
		public static int Enemies;
	public static int DieEnemies,DieGangsters,DieHeli,DieTanks,DieTrucks;

		public static bool showDialog= true;
		public static int spark, shot;
public TextMesh CoinsTM;
		// Use this for initialization
		void Start ()
		{
		
				AllStaticZero();
		}
	
		// Update is called once per frame
		void Update ()
		{
	CoinsTM.text=PlayerPrefs.GetInt("TotalCash").ToString();
			DieEnemies=DieTrucks+DieTanks+DieGangsters;
		}


public static void AllStaticZero(){
		Enemies=0;
		DieEnemies=0;
	DieTanks=0;
			DieTrucks=0;
			DieGangsters=0;
			DieHeli=0;
	PlayerPrefs.SetInt("LevelCash",0);
	
	}
}
