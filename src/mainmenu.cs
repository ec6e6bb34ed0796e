/*
 * Runs the main menu. Awake sets up the banner and loads two interstitials. Start shows the
 * banner, plus the game-end interstitial when returning from play, and Escape opens the exit panel
 * with the exit interstitial.
 */
using UnityEngine;
using UnityEngine.UI;


	public class mainmenu : MonoBehaviour
	{
			public AudioClip btnPressed;
			public GameObject exitPanel;
		public static bool isBack=false;
		private AndroidJavaClass exitClass;
		private AndroidJavaObject exitClassObject;

		bool ads;

		void Awake()
		{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId );
			MoPubAds.loadAd(MoPubAds._interstitialOnExit );
		}

		void Start()
		{

		MoPubAds.showBanner();
		// isBack is static and set by Play, so a return to the menu after pressing Play shows the
		// game-end ad.
		if(isBack)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId );
		}

		}


		void Update()
		{

				if(Input.GetKeyUp(KeyCode.Escape))
				{
					Debug.Log("ecs");

					Debug.Log("ecs");
						// The ads flag keeps repeated Escape presses from reopening the panel and
						// ad until No clears it.
						if(ads ==false)
						{
						exitPanel.gameObject.SetActive(true);

						MoPubAds.showAd(MoPubAds._interstitialOnExit );

						ads = true;
						}
				}
				
		}

	
		public void OnBtnPlay()
		{

		isBack = true;
			GetComponent<AudioSource>().PlayOneShot(btnPressed);
			Application.LoadLevel("LevelSelection");
		}
		
		public void OnBtnMoreApps()
		{
				GetComponent<AudioSource>().PlayOneShot(btnPressed);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		public void OnBtnFeedBack()
		{

			GetComponent<AudioSource>().PlayOneShot(btnPressed);
			AGameUtils.SendFeedbackMail();
				

		}



	public void OnBtnYes()
		{

		Application.Quit();
		}


		public void OnBtnNo()
		{
		exitPanel.gameObject.SetActive(false);
		ads = false;
		}




}
