/*
 * Runs a level-pick screen. Each levelN button stores N under the "level" key and shows it in
 * levelnoo. next and next1 then open one of two garage scenes, where CharacterSelector reads that
 * key. Start resets the pick to 1 and applies the stored sound setting.
 */
using UnityEngine;
using System.Security;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

public class levelSelect : MonoBehaviour
{
	int level;
	int levelno;
	public Text levelnoo;
	public string levelname;

    // Use this for initialization
    void Start()
    {
		// Resets "level" to 1 on every visit, so an earlier pick is not carried over.
		PlayerPrefs.SetInt ("level", 1);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
		SoundCheck();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SoundCheck()
    {
		// A missing "sound" key reads 0 and pauses audio.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;
		}
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.pause = true;
		}
        

    }
	/// <summary>
	/// Each levelN method writes N and reads it back for the label, so the label always shows the
	/// stored value.
	/// </summary>
	public void level1(){
		PlayerPrefs.SetInt ("level", 1);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level2(){
		PlayerPrefs.SetInt ("level", 2);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
		Debug.Log ("level2");
	}
	public void level3(){
		PlayerPrefs.SetInt ("level", 3);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level4(){
		PlayerPrefs.SetInt ("level", 4);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level5(){
		PlayerPrefs.SetInt ("level", 5);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level6(){
		PlayerPrefs.SetInt ("level", 6);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level7(){
		PlayerPrefs.SetInt ("level", 7);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level8(){
		PlayerPrefs.SetInt ("level", 8);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level9(){
		PlayerPrefs.SetInt ("level", 9);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
	public void level10(){
		PlayerPrefs.SetInt ("level", 10);
		levelnoo.text = "level no " + (PlayerPrefs.GetInt ("level")).ToString();
	}
/// <summary>
/// Both load a garage scene with "level" already stored; only the scene name differs.
/// </summary>
public void next(){
		SceneManager.LoadScene ("garage");
		Debug.Log ("level" + PlayerPrefs.GetInt ("level"));
 	}
 public void next1(){
	SceneManager.LoadScene ("garage 1");
	Debug.Log ("level" + PlayerPrefs.GetInt ("level"));
	}
}
