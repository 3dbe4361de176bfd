/*
 * Runs the main menu. Start hides the Loading canvas and unpauses audio. Update then calls
 * SoundCheck every frame, so the stored "sound" flag set by SounDOn takes effect on the next
 * frame. StartGame opens the "modes" scene. Quit swaps the menu panel for a confirm panel, where
 * QuitYes exits and QuitNo reloads "mainmenu 1". The remaining methods open external pages in the
 * browser.
 */
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;


public class MenuController : MonoBehaviour
{
    AudioSource AudioSrce;
    bool ads;
    public Canvas Loading;
    public GameObject SoundOn;
    public GameObject QuitPanel;
    public GameObject MenuPanel;
    public GameObject SoundOff;
    int count;
    
    // Use this for initialization
    void Start()
    {
        Loading.enabled = false;
        AudioSrce = GetComponent<AudioSource>();
        
            AudioListener.pause = false;
     
    }

    // Update is called once per frame
    void Update()
    {
        // With no "sound" key stored, GetInt gives 0, so audio stays paused until SounDOn is
        // pressed.
        SoundCheck();
    }

    /// <summary>
    /// Opens the page in the system browser; the scene keeps running.
    /// </summary>
    public void fb(){
        Application.OpenURL("http://www.fb.com/examplestudio");    
    }

    public void insta(){
        Application.OpenURL("http://www.instagram.com/example_studio");    
    }

    public void twitter(){
        Application.OpenURL("http://www.Twitter.com/ExampleStudio");    
    }

    public void SoundCheck()
    {
        // Values other than 0 and 1 leave AudioListener.pause as it is.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
         
            AudioListener.pause = false;
            Debug.Log("pausing F");
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            Debug.Log("pausing T");
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Flips "sound" between 0 and 1; a missing key reads 0, so the first press stores 1.
    /// </summary>
    public void SounDOn()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Debug.Log("in sound 1 to 0");
            PlayerPrefs.SetInt("sound", 0);
        }
        else
        {
            Debug.Log("in sound 0 to 1");
            PlayerPrefs.SetInt("sound", 1);
        } 
    }

    public void StartGame()
    {
        
        AudioSrce.Play();
        Loading.enabled = true;

        SceneManager.LoadScene("modes");
    }

    public void Quit()
    {
        AudioSrce.Play();
        if (ads)
        {
            PlayerPrefs.SetInt("unity_ads", 1);

            ads = false;
        }
        // The confirm panel replaces the menu panel; QuitNo brings the menu back by reloading the
        // scene, not by swapping panels.
        QuitPanel.SetActive(true);
        MenuPanel.SetActive(false);
    }
    public void LoadingAndNext()
    {
        SceneManager.LoadScene("modes");
    }

    public void QuitYes()
    {
      
        AudioSrce.Play();
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void QuitNo()
    {
       
        AudioSrce.Play();
        SceneManager.LoadScene("mainmenu 1");
    }
    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void Rate_us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.desert.drift.tracks.racing");
    }
}
