/*
 * Runs a character-pick screen. Start clones each prefab in characters under the CharacterList
 * object and shows one clone at a time. Next and Previous move a wrapping index through the
 * clones, and Update spins the clone that is shown. LevelCheck maps the stored "level" to three
 * scene names, one per mode. select saves the index under "cars", and LoadingAndNext then loads
 * the scene that the stored "mode" picks. Start must run before any button, since it fills
 * characterList and AudioSrce.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

public class CharacterSelector : MonoBehaviour {
    bool ads;
	int level;
    public string levelname;
    public string levelname1;
    public string levelname2;
    public List<GameObject> characterList;
    /// <summary>
    /// Position in characterList of the one clone left active; Next, Previous, Update and select
    /// all read it.
    /// </summary>
    public int index = 0;
    public Text tx;
    public GameObject[] characters;
    public Canvas Loading;

    AudioSource AudioSrce;

    // Use this for initialization
    void awake()
    {
        AudioListener.pause = false;
      // GetInt returns 1 here when no "level" key is stored.
      level = PlayerPrefs.GetInt("level", 1);
    }
    void Start () {
        Debug.Log("mode"+PlayerPrefs.GetInt("mode"));
        // Time.timeScale is global and survives scene loads, so a pause set elsewhere
        // (LoadRestart.pause sets 0) is cleared here.
        Time.timeScale = 1f;
        SoundCheck();    
        Loading.enabled = false;
        AudioSrce = GetComponent<AudioSource>();

        // No default is given, so a missing key reads 0 and LevelCheck then leaves the three names
        // at their inspector values.
        level = PlayerPrefs.GetInt("level");
        LevelCheck();
       

        foreach (GameObject chObj in characters)
        {
            GameObject clone = Instantiate(chObj);
            clone.name = chObj.name;
            // GameObject.Find needs an active object named CharacterList in the scene, or this
            // line throws.
            clone.transform.SetParent(GameObject.Find("CharacterList").transform);
            characterList.Add(clone);
            // Each clone starts hidden; the next two lines then show the clone at index and put
            // its name in tx.
            clone.SetActive(false);

            tx.text = characterList[index].name;
            characterList[index].SetActive(true);
        }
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
    public void Next(){
        AudioSrce.Play();
        characterList[index].SetActive(false);
        // Wraps past the end: with 3 clones, index 2 goes to 0.
        if (index == characterList.Count - 1)
            index = 0;
        else
            index++;

        tx.text = characterList[index].name;
        characterList[index].SetActive(true);
    }

    public void Previous()
    {
        AudioSrce.Play();
        characterList[index].SetActive(false);
        // Wraps below the start: with 3 clones, index 0 goes to 2.
        if (index == 0)
            index = characterList.Count - 1;
        else
            index--;

        tx.text = characterList[index].name;
        characterList[index].SetActive(true);
    }
    void Update(){

       // Turns half a degree a frame about Y, not scaled by deltaTime, so spin speed follows the
       // frame rate.
       characterList[index].transform.Rotate(0,.5f, 0);
    }
    public void select()
    {

        
        ads = true;
        if (ads)
        {
            PlayerPrefs.SetInt("level_ads", 1);

            ads = false;
        }
        AudioSrce.Play();
        // Stores the chosen clone's position in the list under "cars".
        PlayerPrefs.SetInt("cars", index);
        Loading.enabled = true;
        // The load runs on a later frame, after the Loading canvas has been enabled.
        Invoke("LoadingAndNext", 0.01f);
    }
    public void LoadingAndNext()
    {
        // Mode 1 loads levelname1, mode 2 loads levelname and mode 3 loads levelname2; any other
        // mode loads nothing.
        if (PlayerPrefs.GetInt("mode") == 1)
        {

            SceneManager.LoadScene(levelname1);
        }
        if (PlayerPrefs.GetInt("mode") == 2)
        {

            SceneManager.LoadScene(levelname);
        }
        if (PlayerPrefs.GetInt("mode") == 3)
        {

            SceneManager.LoadScene(levelname2);
        }
    }
    public void back()
    {
        // The argument delays playback by 44100 samples, one second at 44.1 kHz.
        AudioSrce.Play(44100);
        SceneManager.LoadScene("levelSelection");
    }
    /// <summary>
    /// For level n from 1 to 10, the mode-2 scene is "n", the mode-1 scene is n+14 and the mode-3
    /// scene is n+24; level 3 gives "3", "17" and "27".
    /// </summary>
    public void LevelCheck()
    {
        if (level == 1)
        {
            levelname = "1";
            levelname1 = "15";
            levelname2 = "25";
        }
        if (level == 2)
        {
            levelname = "2";
            levelname1 = "16";
            levelname2 = "26";
        }
        if (level == 3)
        {
            levelname = "3";
            levelname1 = "17";
            levelname2 = "27";
        }
        if (level == 4)
        {
            levelname = "4";
            levelname1 = "18";
            levelname2 = "28";
        }
        if (level == 5)
        {
            levelname = "5";
            levelname1 = "19";
            levelname2 = "29";
        }
        if (level == 6)
        {
            levelname = "6";
            levelname1 = "20";
            levelname2 = "30";
        }
        if (level == 7)
        {
            levelname = "7";
            levelname1 = "21";
            levelname2 = "31";
        }
        if (level == 8)
        {
            levelname = "8";
            levelname1 = "22";
            levelname2 = "32";
        }
        if (level == 9)
        {
            levelname = "9";
            levelname1 = "23";
            levelname2 = "33";
        }
        if (level == 10)
        {
            levelname = "10";
            levelname1 = "24";
            levelname2 = "34";
        }

    }

}
