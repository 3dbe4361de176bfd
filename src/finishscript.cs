/*
 * Marks a level as finished. Start reads the active scene's name as an integer and keeps the next
 * number for nextlevel. When a Player enters the trigger, the camera and the player object are
 * destroyed. The per-mode clear record is raised, and the clear panel replaces the others. Restart
 * and GoToMainMenu reload scenes by name.
 */
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

public class finishscript : MonoBehaviour
{
    public GameObject FailedCanvas;
    AudioSource AudioSrce;
    int nextLevel;
    public GameObject PauseCanvas;
    public GameObject Camera;
    public Canvas MainCanvas;
    bool ads;
    public GameObject ClearCanvas;

    string CurrentLevel;
    int levelno;
    string levelname;

    // Use this for initialization
    void Start()
    {
      // Finds the camera by tag, overwriting any inspector value, so that OnTriggerEnter can
      // destroy it.
      Camera= GameObject.FindGameObjectWithTag("MainCamera");


        AudioSrce = GetComponent<AudioSource>();
        Scene sc = SceneManager.GetActiveScene();
        CurrentLevel = sc.name;
        levelname = sc.name;
        // int.Parse throws unless the scene name is an integer. Scene "27" makes nextLevel 28.
        nextLevel = int.Parse(levelname);
        nextLevel++;
        Debug.Log("A" + nextLevel);
        levelname = nextLevel.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void nextlevel()
    {
        AudioSrce.Play();
        // Loads the next-numbered scene worked out in Start.
        SceneManager.LoadScene(levelname);

    }
    public void Restart()
    {
        AudioSrce.Play();
        SceneManager.LoadScene(CurrentLevel);
    }
    public void GoToMainMenu()
    {
        AudioSrce.Play();
        SceneManager.LoadScene("mainmenu");
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {

            // Removing the camera and the player ends play before the clear panel shows.
            Destroy(Camera);
            Destroy(col.gameObject);
            //update level status, keeping a higher progress from a later level
            if (PlayerPrefs.GetInt("mode") == 3 && nextLevel > PlayerPrefs.GetInt("clear2")) {
                PlayerPrefs.SetInt("clear2", nextLevel);
            }
            if (PlayerPrefs.GetInt("mode") == 2 && nextLevel > PlayerPrefs.GetInt("clear"))
            {
                PlayerPrefs.SetInt("clear", nextLevel);
            }
            if (PlayerPrefs.GetInt("mode") == 1 && nextLevel > PlayerPrefs.GetInt("clear1"))
            {
                PlayerPrefs.SetInt("clear1", nextLevel);
            }
            // Set true just before the check, so "unity_ads" is written on every finish.
            ads = true;
            if (ads)
            {
                PlayerPrefs.SetInt("unity_ads", 1);

                ads = false;
            }

            ClearCanvas.SetActive(true);
            FailedCanvas.SetActive(false);
            MainCanvas.enabled = false;
            PauseCanvas.SetActive(false);
        }
    }

}
