/*
 * Drives the level-select screen. Awake keeps the unlocked level count in PlayerPrefs between 1
 * and 5, Start hides every level button, and Update re-shows the unlocked ones each frame. A level
 * button records its number under LevelNo, swaps the background for the loading panel and loads
 * the CameraView scene, while Back and, on Android, Escape leave for other scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
       public GameObject loading;
       public GameObject bg;

       public GameObject backBtn;

       public GameObject[] levelsContent;
       public int  levelOpen;

       public AudioClip bsound;


private AndroidJavaClass exitClass;
private AndroidJavaObject exitClassObject;
	
		void Awake ()
		{

MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId );



				Debug.Log(PlayerPrefs.GetInt("LevelOpen"));

				// Clamps the stored count into 1..5, so a missing key, read as 0, becomes 1 and a
				// stored 7 becomes 5.
				if(PlayerPrefs.GetInt("LevelOpen") <= 0){
				PlayerPrefs.SetInt("LevelOpen",1);
				}

				if(PlayerPrefs.GetInt("LevelOpen") >= 6){
				PlayerPrefs.SetInt("LevelOpen",5);
				}

				levelOpen = PlayerPrefs.GetInt("LevelOpen");

		}



			void Start()
			{

MoPubAds.showAd(MoPubAds._interstitialOnSelectionId );

				for(int i=0;i<levelsContent.Length;i++)
				{
						levelsContent[i].SetActive(false);
				}






						if(Application.platform == RuntimePlatform.Android
						   && Application.platform != RuntimePlatform.IPhonePlayer)
				{
				exitClass=new AndroidJavaClass("com.unity.exitdialog.MainActivity");
				exitClassObject=exitClass.CallStatic<AndroidJavaObject>("instance");
				exitClassObject.Call("CreateExitDialog");
				}

			}
	
// Update is called once per frame
		void Update ()
		{

				if(Input.GetKeyUp(KeyCode.Escape))
				{
				if(Application.platform == RuntimePlatform.Android
				   && Application.platform != RuntimePlatform.IPhonePlayer)
				{
				Application.LoadLevel("Settings");
				}
				}


						// Shows and enables the first levelOpen buttons, so levelOpen 3 unlocks
						// indices 0 to 2; levelsContent needs at least levelOpen entries.
						for(int i=0;i<levelOpen;i++)
						{
								levelsContent[i].GetComponent<Button>().enabled=true;
				levelsContent[i].SetActive(true);
						}
		}




		
		public void OnBtnBack()
		{
				GetComponent<AudioSource>().PlayOneShot(bsound);
				Application.LoadLevel("MainMenu");
		}
		
		public void OnBtnLevel1()
		{
				// LevelNo is read back in later scenes, and enem adds an extra wait to its
				// countdown when it is 5.
				OnLoading();
				PlayerPrefs.SetInt("LevelNo",1);
				Application.LoadLevel("CameraView");
		}

		public void OnBtnLevel2()
		{
				OnLoading();
				PlayerPrefs.SetInt("LevelNo",2);
				Application.LoadLevel("CameraView");
		}

		public void OnBtnLevel3()
		{
				OnLoading();
				PlayerPrefs.SetInt("LevelNo",3);
				Application.LoadLevel("CameraView");
		}

		public void OnBtnLevel4()
		{
				OnLoading();
				PlayerPrefs.SetInt("LevelNo",4);
				Application.LoadLevel("CameraView");
		}

		public void OnBtnLevel5()
		{
				OnLoading();
				PlayerPrefs.SetInt("LevelNo",5);
				Application.LoadLevel("CameraView");
		}






		/// <summary>
		/// Plays the click sound and replaces the background with the loading panel before a level
		/// scene starts loading.
		/// </summary>
		public void OnLoading()
		{

				GetComponent<AudioSource>().PlayOneShot(bsound);
				loading.gameObject.SetActive(true);
				bg.gameObject.SetActive(false);

		}



}
