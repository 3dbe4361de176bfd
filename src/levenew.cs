/*
 * Runs the level grid for the current mode. Start turns the stored per-mode clear record into a
 * level index. It uses offsets of 14 for mode 1 and 24 for mode 3, which match the scene numbers
 * CharacterSelector.LevelCheck uses. It stores that index as "level" and unlocks every level below
 * it. The levelN buttons overwrite "level" with a fixed number.
 */
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;


public class levenew : MonoBehaviour
{
    public Image[] img;
    AudioSource AudioSrce;
    public Button[] btn;
    public Button Play;
    public int Clearupto;
    public int Clearupto1;
    public int Clearupto2;
    // Use this for initialization
    void Start()
    {
        SoundCheck();
        Clearupto2 = PlayerPrefs.GetInt("clear2");
        Clearupto = PlayerPrefs.GetInt("clear");
        Clearupto1 = PlayerPrefs.GetInt("clear1");
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // Mode-1 scenes are level+14, so finishing scene "17" (level 3) stored 18, and 18-14
            // gives 4: one past the highest cleared level.
            Clearupto1 = Clearupto1 - 14;
            Clearupto = Clearupto1;
            Debug.Log("Clearupto" + Clearupto);
            PlayerPrefs.SetInt("level", Clearupto);

        }

        if (PlayerPrefs.GetInt("mode") == 2)
        {
            // Mode-2 scenes share the level's number, so no offset applies.
            Clearupto = PlayerPrefs.GetInt("clear");
            Debug.Log("Clearupto" + Clearupto);
            PlayerPrefs.SetInt("level", Clearupto);
        }
        if (PlayerPrefs.GetInt("mode") == 3)
        {
            // Mode-3 scenes are level+24; with nothing cleared, clear2 reads 0 and this gives -24.
            Clearupto2 = Clearupto2 - 24;
            Clearupto = Clearupto2;
            Debug.Log("Clearupto" + Clearupto);
            // Stores the first level not yet cleared as the current pick.
            PlayerPrefs.SetInt("level", Clearupto);

        }
        AudioSrce = GetComponent<AudioSource>();

        Debug.Log("Clearuptod" + Clearupto+"clearuptpt      "+Clearupto1+"clearuptps       "+Clearupto1);


        Locking();

    }
    public void Locking()
    {
        // With Clearupto 4, i runs 1 to 3, hiding img 0 to 2 and enabling btn 1 to 3. Clearupto of
        // 1 or less unlocks nothing. img must be longer than Clearupto-2 and btn longer than
        // Clearupto-1, or this throws.
        for (int i = 1; i < Clearupto; i++)
        {
           
            img[i - 1].enabled = false;
            btn[i].interactable = true;


        }

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void SoundCheck()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.pause = true;
        }
    }

    public void level10()
    {
        // AudioSrce is set in Start, so these buttons depend on Start having run.
        AudioSrce.Play();
        Debug.Log("level");
        PlayerPrefs.SetInt("level", 10);

    }
    public void GoToMainMenu()
    {
        SceneManager.LoadScene("mainmenu 1");
    }

    public void back()
    {
        SceneManager.LoadScene("modes");
    }
    public void level11()
    {
        AudioSrce.Play();
        PlayerPrefs.SetInt("level", 11);
    }

    public void level12()
    {
        AudioSrce.Play();
        Debug.Log("level");
        PlayerPrefs.SetInt("level", 12);

    }

    public void level13()
    {
        PlayerPrefs.SetInt("level", 13);
    }

    public void level14()
    {
        AudioSrce.Play();
        PlayerPrefs.SetInt("level", 14);
    }

    public void level15()
    {
        AudioSrce.Play();
        PlayerPrefs.SetInt("level", 15);
    }
}
