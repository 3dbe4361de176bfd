/*
 * Drives the fail and pause screens of a level scene. Start reads the active scene's name as an
 * integer and keeps the next number as the name AglaLevel loads. A Player entering the trigger
 * hides MainCanvas and shows FailedCanvas. pause freezes time until Resume sets it back.
 */
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

public class LoadRestart : MonoBehaviour
{
    /// <summary>
    /// The scene active at Start; Restart reloads it by name.
    /// </summary>
    Scene sc;
    public GameObject FailedCanvas;
    public GameObject PauseCanvas;
    AudioSource AudioSrce;
    public Canvas MainCanvas;

    string CurrentLevel;
    int levelno;
    string levelname;
    int nextLevel;
    /// <summary>
    /// Starts true, so the "level_ads" flag is written once per instance, by whichever of the
    /// trigger or pause comes first.
    /// </summary>
    bool ads = true;
    // Use this for initialization
    void Start()
    {
        AudioSrce = GetComponent<AudioSource>();
        Time.timeScale = 1.0f;
        FailedCanvas.SetActive(false);
        sc = SceneManager.GetActiveScene();
        CurrentLevel = sc.name;
        levelname = sc.name;
        // The scene name must be an integer or int.Parse throws; scene "16" makes levelname "17".
        nextLevel = int.Parse(levelname);
        nextLevel++;
        Debug.Log("A" + nextLevel);
        levelname = nextLevel.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AglaLevel()
    {

        SceneManager.LoadScene(levelname);

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            MainCanvas.enabled = false;

            if (ads)
            {
                PlayerPrefs.SetInt("level_ads", 1);

                ads = false;
            }
            FailedCanvas.SetActive(true);

        }
    }
    public void pause()
    {
        AudioSrce.Play();
        if (ads)
        {
            PlayerPrefs.SetInt("level_ads", 1);

            ads = false;
        }

        MainCanvas.enabled = false;
        FailedCanvas.SetActive(false);
        PauseCanvas.SetActive(true);
        // A timeScale of 0 stops physics and scaled time; Resume restores 1.
        Time.timeScale = 0.0f;
    }
    public void Restart()
    {
        AudioSrce.Play();
        Debug.Log(sc.name);
        SceneManager.LoadScene(sc.name);
    }
    public void GoToMainMenu()
    {
        AudioSrce.Play();
        SceneManager.LoadScene("mainmenu 1");
    }
    public void Resume()
    {
        AudioSrce.Play();
        Time.timeScale = 1.0f;

        MainCanvas.enabled = true;
        FailedCanvas.SetActive(false);
        PauseCanvas.SetActive(false);
    }
}
