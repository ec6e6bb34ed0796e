using UnityEngine;
using System.Collections;

public class enem : MonoBehaviour
{
int life=150;

public float fireDistance;
public Transform Target;

		public GameObject[] jalnotraLife;
		public int lifeCount;

		Camera cam;

		public GameObject gun_Emitter_Object;
		public float weapon_Fire_Delay;
		public GameObject bullet_Impact_Prefab;
		float weapon_Fire_Timer;

		int levels;

		bool lifeCounterStarted;

		public AudioClip levelfailSound;

		// Use this for initialization
		void Start ()
		{
				// Every enemy resets timeScale and volume to 1, clearing a pause left from an
				// earlier scene.
				Time.timeScale=1;
				AudioListener.volume=1f;

		if(this.transform.tag == "enemy")
				{
				GetComponent<Animation>().Play("AimIdle");
				}

levels=Application.loadedLevel;

				cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		}
	
		// Update is called once per frame
		void Update ()
		{
				transform.LookAt(Target);
			
			gun_Emitter_Object.GetComponent<ParticleEmitter>().emit=false;

		if(GlobalScript.showDialog)
				{


				
						// Squared distance over 1000, so 6 means within about 77 units (sqrt 6000
						// ≈ 77.5).
						fireDistance = (transform.position - Target.position).sqrMagnitude/1000;
						if(fireDistance <= 6)
						{
				transform.LookAt(Target);
				
				if(this.transform.tag == "enemy")
								{
								GetComponent<Animation>().Play("ShotFire");
								}
								
							weapon_Fire_Timer = 0f;

						gun_Emitter_Object.GetComponent<AudioSource>().Play();
						gun_Emitter_Object.GetComponent<ParticleEmitter>().emit=true;
								
								if(enemyDie.died==false)
								{
								// Impacts spawn at the target only while no enemyDie has set died.
								Instantiate(bullet_Impact_Prefab,Target.position,Quaternion.LookRotation(Target.position));
								}
								
								
								
					// Starting by name begins a new coroutine instance on each call, so
					// lifeCounterStarted lets each enemy start its countdown once.
					if(!lifeCounterStarted)
					{
					lifeCounterStarted=true;
					StartCoroutine("lifeCounter");
					}
						}

				}else
				{
				gun_Emitter_Object.GetComponent<AudioSource>().Stop();
				}
		}




		/// <summary>
		/// Hides life icons at 12 s, 24 s, then 36 s (48 s on level 5), followed by two 20 s steps;
		/// needs five jalnotraLife entries and lifeCount of at least 4.
		/// </summary>
		IEnumerator lifeCounter()
		{
		yield return new WaitForSeconds(12);
if(jalnotraLife[4])
{
		jalnotraLife[lifeCount-1].SetActive(false);
}

		yield return new WaitForSeconds(12);
if(jalnotraLife[3])
{
		jalnotraLife[lifeCount-2].SetActive(false);
}

		yield return new WaitForSeconds(12);
if(PlayerPrefs.GetInt("LevelNo") == 5)
	{
		yield return new WaitForSeconds(12);
	}



if(jalnotraLife[2])
{
		jalnotraLife[lifeCount-3].SetActive(false);
}
		

if(jalnotraLife[1])
{
		yield return new WaitForSeconds(20);
	jalnotraLife[lifeCount-4].SetActive(false);
}

if(jalnotraLife[0])
{
		yield return new WaitForSeconds(20);
		jalnotraLife[0].SetActive(false);
		


				// With the last icon gone the level fails, once for all enemies, and time stops.
				if(GlobalScript.showDialog)
				{
				GameObject.FindWithTag("Plane").GetComponent<GameDialogs>().Dia_Failed();
				Debug.Log("gameover");
				Time.timeScale=0;
				}
}
		}
}
