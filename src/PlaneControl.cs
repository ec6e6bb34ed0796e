/*
 * Drives the player vehicle and its on-screen controls. Update raycasts each mouse click and touch
 * through hCamera onto the start, gun and pause sprites. It then moves the vehicle along its
 * forward axis while isStart is set, or slows it to a stop while isBreak is set. The first gas
 * press schedules ActiveCamera, which swaps the intro army view for the gun view once. After that
 * the gun button toggles between gun and tank views and writes GlobalScript.spark, which attack
 * reads to pick its muzzle spark. Hitting an object tagged end fails the level.
 */
using UnityEngine;

public class PlaneControl : MonoBehaviour
{
	public GameObject gunJoystick,tankJoystick,gunAttack,tankAttack;
	public Camera tankCamera,gunCamera;
		public GameObject attackBtn;

	public GameObject army;

	public Camera hCamera;
			public Camera mainCamera,innerCamera;

	public GameObject btnStart,btnPause,btnGun;
	
		public float speed, MaxSpeed;
	public float turn = 360;
		public float vol;
		public bool isStart=false;
		public bool isCamera=false;
		public Sprite reverse;
		public Sprite forward;
		public Sprite gun1, gun2;
		public bool isBreak=false;
		bool startCamera = true;


		bool isTouch=true;
int i, personCount;

float stright;

		int touchCount;

		Touch touch;
		Ray ray;
		RaycastHit hit;



		// Use this for initialization
		void Start()
		{

			AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

			foreach(AudioSource audioS in allAudioSources)
			{
			audioS.volume=.55f;
			}

		// A stored cameraView of 0 starts with both attack views and their controls hidden and the
		// army shown; the start button writes 1, which later loads of this scene then read.
		if(PlayerPrefs.GetInt("cameraView")==0)
		{
			gunCamera.gameObject.SetActive(false);
			tankCamera.gameObject.SetActive(false);

			tankJoystick.gameObject.SetActive(false);
			tankAttack.gameObject.SetActive(false);

			gunJoystick.gameObject.SetActive(false);
			gunAttack.gameObject.SetActive(false);

			army.SetActive(true);



		}
		}
	
		// Update is called once per frame
		void Update()
		{

		


		if(Input.GetMouseButtonDown(0))
		{

		ray = hCamera.ScreenPointToRay(Input.mousePosition);
			

		if(Physics.Raycast(ray,out hit))
			{
					if(hit.collider.gameObject == btnStart)
					{
					if(isStart)
				{
				PlayerPrefs.SetInt("cameraView",1);
					btnStart.GetComponent<SpriteRenderer>().sprite = forward;
					isStart=false;
					Debug.Log("Apply Break");
					isBreak=true;
				

				}
					else
					{

						// ActiveCamera clears startCamera, so only the first gas press switches to
						// the gun view, one second later.
						if(startCamera)
						{
						PlayerPrefs.SetInt("cameraView",1);
						}
					attackBtn.SetActive(true);

						Invoke("ActiveCamera",1f);

					btnStart.GetComponent<SpriteRenderer>().sprite = reverse;
						isStart=true;
					isBreak=false;
						Debug.Log("Apply Gas");
							
					}

					}

				if(hit.collider.gameObject == btnGun)
				{
					// isCamera true means the tank view is up; spark 0 selects the gun spark and 1
					// the tank spark in attack.
					if(isCamera)
					{
					GlobalScript.spark=0;
					btnGun.GetComponent<SpriteRenderer>().sprite=gun2;
					isCamera=false;
							tankCamera.gameObject.SetActive(false);
						

							tankJoystick.gameObject.SetActive(false);
							tankAttack.gameObject.SetActive(false);

							gunCamera.gameObject.SetActive(true);

							gunJoystick.gameObject.SetActive(true);
							gunAttack.gameObject.SetActive(true);
						
						}
				else
					{
					GlobalScript.spark=1;
					btnGun.GetComponent<SpriteRenderer>().sprite=gun1;
					isCamera=true;

							tankCamera.gameObject.SetActive(true);
						tankJoystick.gameObject.SetActive(true);
						tankAttack.gameObject.SetActive(true);
						

							gunCamera.gameObject.SetActive(false);
							gunJoystick.gameObject.SetActive(false);
							gunAttack.gameObject.SetActive(false);
					
					}
				}

				if(hit.collider.gameObject == btnPause)
				{
				// With showDialog false every enem stops firing, and shot 1 hides the crosshair in
				// attack unless cameraView is 1; all audio is then silenced before the pause
				// dialog opens.
				GlobalScript.showDialog=false;
				GlobalScript.shot=1;

				AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

				foreach(AudioSource audioS in allAudioSources)
				{
				audioS.volume=0f;
				}

				GameObject.FindWithTag("Plane").GetComponent<GameDialogs>().Dia_Paused(true);
				}



			}


			}




		i= 0;
				touchCount = Input.touchCount;



				while(i < touchCount)
				{
			touch = Input.GetTouch(i);




						ray = hCamera.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray,out hit))
				{

						if(touch.phase == TouchPhase.Began)
				{
							

			if(hit.collider.gameObject == btnStart&& isTouch == false)
							{
									if(isStart)
									{
											isTouch=false;
											btnStart.GetComponent<SpriteRenderer>().sprite = forward;
											isStart=false;
											Debug.Log("Apply Break");
											isBreak=true;
											
											
									}
									else
									{
										isTouch=false;
										btnStart.GetComponent<SpriteRenderer>().sprite = reverse;
										isStart=true;
										isBreak=false;
										Debug.Log("Apply Gas");

									}
							}
							






								if(hit.collider.gameObject == btnPause)
								{
								GameObject.FindWithTag("Plane").GetComponent<GameDialogs>().Dia_Paused(true);
								}



						}



						if(touch.phase == TouchPhase.Ended)
						{
							if((hit.collider.gameObject == btnStart))
							{
									Debug.Log("TouchPhase Ended");
									isTouch=true;
							}
								
						}




				}
			
						i++;

				}

				if(isStart){
						// Climbing lowers speed and diving raises it. With forward.y 0.2 and speed
						// 10, this frame moves at 9.8, then speed ramps to 9.9; the 0.1 per-frame
						// ramp stops once speed reaches MaxSpeed.
						speed -= transform.forward.y;
						transform.position += transform.forward * Time.deltaTime * speed;
						if(speed<MaxSpeed)
						{
								speed = speed+0.1f;
						}
			GetComponent<AudioSource>().mute=false;
				}
				
				
		
		
				if(isBreak)
				{
			// Braking cuts speed by 0.1 per frame and clamps it at 0, so a speed of 0.05 goes to
			// -0.05 and then back to 0; isBreak stays set until the start button applies gas
			// again.
			isStart=false;
						transform.position += transform.forward * Time.deltaTime * speed;
						if(speed>0)
						{
								speed = speed-0.1f;
						}
						
						if(speed<0)
						{
								speed=0;
						}
						GetComponent<AudioSource>().mute=true;
				}
		}
		
		
		void OnCollisionEnter(Collision collision)
		{
				if(collision.gameObject.tag == "end")
				{
				GameObject.FindWithTag("Plane").GetComponent<GameDialogs>().Dia_Failed();
				}




		}




void ActiveCamera(){

if(startCamera)
{
army.SetActive(false);

	gunCamera.gameObject.SetActive(true);

	gunJoystick.gameObject.SetActive(true);
	gunAttack.gameObject.SetActive(true);


		// The gun button is only shown here on levels other than Level1.
		if(Application.loadedLevelName!="Level1")
		{
		btnGun.SetActive(true);
		}

		
		startCamera = false;

}

}

}
