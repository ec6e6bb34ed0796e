using UnityEngine;

/// <summary>
/// Enabled by a hit; Start runs once, so the flame, count and cash happen once per enable.
/// </summary>
public class truckFlame : MonoBehaviour
{

    public GameObject flame;


    // Use this for initialization
    void Start()
    {

        flame.SetActive(true);
        GlobalScript.DieTrucks++;

        this.gameObject.GetComponent<enem>().enabled = false;
        // Each burned target adds 100 to both the running total and this level's cash.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        PlayerPrefs.SetInt("LevelCash", PlayerPrefs.GetInt("LevelCash") + 100);


    }

    // Update is called once per frame
    void Update()
    {

    }
}
