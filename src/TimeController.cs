/*
 * Runs the per-level countdown. Start takes the time limit for the scene's build index, and Update
 * counts it down with Time.deltaTime unless the game is paused. Once the time drops below zero, it
 * opens the times-up dialog, shows an interstitial ad and sets timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System.Collections.Generic;

public class TimeController:MonoBehaviour
{
public GameObject vihecle;
public TextMesh timeTM;

	public float timeToCompleteLevel;


/// <summary>
/// Indexed by build index, so build index 2 gets 95 seconds; the scene's index must be below 12.
/// </summary>
int[] timeToCompleteLevels={200,70,95,200,200,170,170,175,180,180,180,190};

		public static bool isTimeOver = false, isGamePaused = false;


		public GameObject buttonPaused;

		public Camera cam;


		RaycastHit hit;
		Ray ray;
		bool checkIt=false;



		void Awake()
		{
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		}

		// Use this for initialization
		void Start ()
		{
Debug.Log("loaded level:"+Application.loadedLevel);
				timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
				checkIt = false;
				isTimeOver = false;
				isGamePaused = false;
				
		}
	
		// Update is called once per frame
		void Update ()
		{

		ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Input.GetMouseButtonDown (0)) {
				
				if (Physics.Raycast (ray, out hit)) {

					if (hit.collider.gameObject == buttonPaused) {
						isGamePaused = true;
						Time.timeScale = 0f;
					}
				}

			}

				if(timeToCompleteLevel >=0 && isGamePaused == false)
				{
						timeToCompleteLevel -= Time.deltaTime;
				}

				// isTimeOver makes the times-up path run once; with timeScale 0 the countdown also
				// stops advancing.
				if(timeToCompleteLevel < 0 && isTimeOver == false)
				{
if(Application.platform == RuntimePlatform.Android)
				{


				Debug.Log("*** Chartboost Interstitial() Called  ");

				}
GameObject.Find("Plane1").GetComponent<GameDialogs>().Dia_TimesUp();

		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	isTimeOver = true;
	Time.timeScale=0f;
				}


				// The cast truncates toward zero, so 94.7 shows as "94/95" and -0.3 as "0/95".
				timeTM.text = ((int)(timeToCompleteLevel)).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
		}


		IEnumerator Delay(float t)
		{
				yield return new WaitForSeconds(t);
		}
}
