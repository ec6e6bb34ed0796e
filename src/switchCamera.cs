/*
 * Shows the briefing for the level stored in PlayerPrefs under LevelNo, typing it into a UI Text
 * one character at a time with a sound for each. Start picks one of five typing coroutines by
 * level number, saves the scene name under "level" and schedules LoadNext 10 s later, which clears
 * CharterScript.isMove. OnBtnPlay plays the clip, sets cameraView to 1 and loads the saved scene.
 * Escape loads the scene one build index lower.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class switchCamera : MonoBehaviour
{
    public AudioClip clip;

    string lvlNo;

    

    public Text mission;
    /// <summary>
    /// Starts at 0 and only ever increases, ending equal to the length of the briefing that was
    /// typed.
    /// </summary>
    int letterIndex = 0;

    string mission1 = "“4 gangsters have been spotted in your area \n Shoot them while standing on your police train”.";

    string mission2 = "“4 gangsters have been spotted in your area with their tanks \n Shoot them with your gun and the police train turret”.";

    string mission3 = "“6 gangsters have been spotted in your area with their MPV's \n Shoot them with your gun and the police train turret”.";

    string mission4 = "“8 gangsters have been spotted in your area with their helicopters \n Shoot them with your gun and the police train turret”.";

    string mission5 = "“10 gangsters have been spotted in your area with their helicopters and tanks \n Shoot them with your gun and the police train turret”.";


    // Use this for initialization
    void Start()
    {

        #region for skip or mutiple click error
        // WaitForSeconds and Invoke below run on scaled time, so a time scale left at zero by an
        // earlier scene would stall both the typing and LoadNext.
        Time.timeScale = 1;

        #endregion

        Invoke("LoadNext", 10);
        // GetInt returns 0 when LevelNo is unset; for any value outside 1 to 5 no text is typed,
        // though a scene name such as "Level0" is still saved below.
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {

            StartCoroutine("missionOne");

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 2)
        {

            StartCoroutine("missionTwo");

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 3)
        {

            StartCoroutine("missionThree");

        }

        else if (PlayerPrefs.GetInt("LevelNo") == 4)
        {

            StartCoroutine("missionFour");

        }

        else if (PlayerPrefs.GetInt("LevelNo") == 5)
        {

            StartCoroutine("missionFive");

        }

        // Scene to load is built from the level number, e.g. LevelNo 3 gives "Level3".
        PlayerPrefs.SetString("level", "Level" + PlayerPrefs.GetInt("LevelNo").ToString());
    }

    #region for exit to the game
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Goes back by build order, so the result depends on how scenes are ordered in the
            // build settings.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
    #endregion  

    public void OnBtnPlay()
    {

        this.GetComponent<AudioSource>().PlayOneShot(clip);


        PlayerPrefs.SetInt("cameraView", 1);

        // Reads the scene name Start saved instead of working it out again from LevelNo.
        Application.LoadLevel(PlayerPrefs.GetString("level"));
        Debug.Log("Press Skip Button :" + PlayerPrefs.GetString("level"));


    }

    /// <summary>
    /// Types one character every 0.1 s, playing the clip each time, by starting a fresh copy of
    /// itself until letterIndex reaches the string length. All five missions share the counter
    /// letterIndex, so only one may run per scene.
    /// </summary>
    IEnumerator missionOne()
    {
        yield return new WaitForSeconds(0.1f);
        if (letterIndex < mission1.Length)
        {
            mission.text = mission.text + mission1[letterIndex];
            this.GetComponent<AudioSource>().PlayOneShot(clip);

            letterIndex++;

            // The chain stops once the index reaches the length; for a 3-character string, the
            // fourth call adds nothing and starts no successor.
            StartCoroutine("missionOne");
        }
    }

    /// <summary>
    /// Same loop as missionOne, over mission2; at about 0.1 s per character, a 100-character
    /// briefing takes about 10 s.
    /// </summary>
    IEnumerator missionTwo()
    {
        yield return new WaitForSeconds(0.1f);
        if (letterIndex < mission2.Length)
        {
            mission.text = mission.text + mission2[letterIndex];
            this.GetComponent<AudioSource>().PlayOneShot(clip);

            letterIndex++;

            StartCoroutine("missionTwo");
        }
    }

    IEnumerator missionThree()
    {
        yield return new WaitForSeconds(0.1f);
        if (letterIndex < mission3.Length)
        {
            mission.text = mission.text + mission3[letterIndex];
            this.GetComponent<AudioSource>().PlayOneShot(clip);
            letterIndex++;

            StartCoroutine("missionThree");
        }
    }

    IEnumerator missionFour()
    {
        yield return new WaitForSeconds(0.1f);
        if (letterIndex < mission4.Length)
        {
            mission.text = mission.text + mission4[letterIndex];
            this.GetComponent<AudioSource>().PlayOneShot(clip);

            letterIndex++;

            StartCoroutine("missionFour");
        }
    }

    IEnumerator missionFive()
    {
        yield return new WaitForSeconds(0.1f);
        if (letterIndex < mission5.Length)
        {
            mission.text = mission.text + mission5[letterIndex];
            this.GetComponent<AudioSource>().PlayOneShot(clip);

            letterIndex++;

            StartCoroutine("missionFive");
        }
    }

    void LoadNext()
    {
        // Runs 10 s after Start, whether or not typing has finished or Play was pressed.
        CharterScript.isMove = false;
    }



}
