/*
 * Shows end-of-level, time-up and pause dialogs and turns taps on their 3D buttons into scene
 * loads. Each Dia_ method sets Time.timeScale to 0, mutes every AudioSource, shows its panel and
 * hides the vehicle controls. Update raycasts from hdCamera and acts on the hit collider's name:
 * it restores volume to 0.55, resets GlobalScript values, then loads a scene or resumes.
 * GlobalScript.showDialog is set false when a dialog opens and true when a button closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameDialogs : MonoBehaviour {

	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject controls;

	public TextMesh levelReward;

	private Ray ray;
	private RaycastHit hit;

	public Camera hdCamera;

	public GameObject btn_Paused;

	/// <summary>
	/// Static, so its value survives scene reloads; the restart branch flips it on each tap.
	/// </summary>
	static bool ads = true;

	void Awake(){
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}

	void Start(){
		Time.timeScale = 1f;
		// LevelCash starts each scene at zero; Dia_Success shows it as the reward and Dia_Failed
		// subtracts it from TotalCash.
		PlayerPrefs.SetInt ("LevelCash", 0);
		// Overwrites any Inspector value with the object found at this hierarchy path, or null if
		// there is none.
		btn_Paused = GameObject.Find ("excavatorcontrollers/pause");
	}

	void Update(){

		// GetMouseButton is true on every frame the button is held, not only on the first one.
		if (Input.GetMouseButton (0)) {
			ray = hdCamera.ScreenPointToRay (Input.mousePosition);
			// Buttons are matched by collider name, so each one needs a collider with exactly that
			// name.
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "restart") {
					GlobalScript.showDialog = true;
					GlobalScript.AllStaticZero ();
					AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
					foreach (AudioSource audioS in allAudioSources) {
						audioS.volume = 0.55f;
					}
					PlayerPrefs.SetInt ("cameraView", 0);
					GlobalScript.DieEnemies = 0;
					if (ads) {
						ads = false;
					} else {
						ads = true;
					}
					Debug.Log ("Restart");
					Time.timeScale = 1f;
					GlobalScript.shot = 0;
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					// Loads build index 2, whereas Btn_Restart reloads the current loadedLevel.
					Application.LoadLevel (2);
				}
				if (hit.collider.name == "main") {
					GlobalScript.showDialog = true;
					AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
					foreach (AudioSource audioS in allAudioSources) {
						audioS.volume = 0.55f;
					}
					GlobalScript.DieEnemies = 0;
					Debug.Log ("main");
					Time.timeScale = 1f;
					Application.LoadLevel (0);
				}
				if (hit.collider.name == "next") {
					GlobalScript.showDialog = true;
					GlobalScript.AllStaticZero ();
					AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
					foreach (AudioSource audioS in allAudioSources) {
						audioS.volume = 0.55f;
					}
					PlayerPrefs.SetInt ("cameraView", 0);
					GlobalScript.DieEnemies = 0;
					Debug.Log ("next");
					Time.timeScale = 1f;
					// The level number advances before scene 2 loads: for example, LevelNo 3
					// becomes 4.
					PlayerPrefs.SetInt ("LevelNo", (PlayerPrefs.GetInt ("LevelNo") + 1));
					Application.LoadLevel (2);
				}
				if (hit.collider.name == "resume") {
					MoPubAds.hideBanner();
					GlobalScript.showDialog = true;
					AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
					foreach (AudioSource audioS in allAudioSources) {
						audioS.volume = 0.55f;
					}
					Time.timeScale = 1f;
					GlobalScript.shot = 0;
					// Hides the pause panel, shows the controls and clears
					// TimeController.isGamePaused.
					Btn_Resume();
				}
			}
		}

	}

	/// <summary>
	/// Volume is zeroed here and is raised back to 0.55 only by the button branches in Update.
	/// </summary>
	public void Dia_Success(){
		GlobalScript.showDialog = false;
		GlobalScript.shot = 1;
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.volume = 0f;
		}
		levelReward.text = "Reward: "+ PlayerPrefs.GetInt ("LevelCash").ToString();
		success.SetActive(true);
		Time.timeScale = 0f;
		DisableVehControls (false);
		// For example, with loadedLevel 5 and LevelOpen 2, LevelOpen becomes 4, because the stored
		// value is loadedLevel minus one.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel) {
			PlayerPrefs.SetInt ("LevelOpen",Application.loadedLevel-1);
		}
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	public void Dia_Failed(){
		GlobalScript.showDialog = false;
		GlobalScript.shot = 1;
		// Removes this level's earned cash from the saved total: TotalCash 500 with LevelCash 120
		// leaves 380.
		PlayerPrefs.SetInt ("TotalCash", (PlayerPrefs.GetInt ("TotalCash") - PlayerPrefs.GetInt("LevelCash")));
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.volume = 0f;
		}
		Time.timeScale = 0f;
		failed.SetActive(true);
		DisableVehControls (false);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	/// <summary>
	/// Time is frozen whatever the value of show; Btn_Resume sets timeScale back to 1 after calling
	/// this with false.
	/// </summary>
	public void Dia_Paused(Boolean show){
		if (show) {
			MoPubAds.showBanner();
		} else {
			MoPubAds.hideBanner();
		}
		Time.timeScale = 0f;
		paused.SetActive(show);
		DisableVehControls (!show);
	}
	public void Dia_GameOver(){
		GlobalScript.showDialog = false;
		GlobalScript.shot = 1;
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.volume = 0f;
		}
		Time.timeScale = 0f;
		gameover.SetActive(true);
		DisableVehControls (false);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	/// <summary>
	/// Unlike the other end dialogs, no interstitial ad is shown here.
	/// </summary>
	public void Dia_TimesUp(){
		GlobalScript.showDialog = false;
		GlobalScript.shot = 1;
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.volume = 0f;
		}
		Time.timeScale = 0f;
		timesup.SetActive(true);
		DisableVehControls (false);
	}

	public void DisableVehControls(Boolean active){
		controls.SetActive (active);
	}

	public void Btn_Main(){
		Application.LoadLevel (0);
	}

	public void Btn_Restart(){
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel ( Application.loadedLevel );
	}

	/// <summary>
	/// Loads the next build index directly and leaves LevelNo unchanged, unlike the "next" branch
	/// in Update.
	/// </summary>
	public void Btn_Next(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void Btn_Resume(){
		Dia_Paused (false);
		TimeController.isGamePaused = false;
		Time.timeScale = 1f;
	}
}
