using UnityEngine;

public class GamePlay: MonoBehaviour
{
	public GameObject plane1,plane2;

	public Light directionalLight;

		// Use this for initialization
		void Start()
		{
				// Plane value 1 shows plane1; any other stored value, including the unset default
				// 0, shows plane2.
				if(PlayerPrefs.GetInt("Plane")==1)
				{
						plane2.SetActive(false);
						plane1.SetActive(true);
				}else
				{
						plane1.SetActive(false);
						plane2.SetActive(true);
				}
		}

		// Update is called once per frame
		void Update()
		{
		}



		void OnTriggerEnter(Collider collider)
		{
		Debug.Log("ao pa g");
		}
}
