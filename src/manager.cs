/*
 * Sets up a level: it resets the time scale, reads the saved "sound", "cars" and "mode"
 * preferences, and spawns the chosen car prefab at this object's position and rotation. In modes 2
 * and 3 it hides the object tagged "arrow". Last, it pauses or resumes the audio listener from the
 * sound setting.
 */
using UnityEngine;
using UnityEngine.UI;
public class manager : MonoBehaviour {
	void Start () {
		// A time scale of 1 makes Time.deltaTime advance at the normal rate, which the countdown
		// in timer depends on.
		Time.timeScale = 1;
		awaz = PlayerPrefs.GetInt ("sound");
		car = PlayerPrefs.GetInt ("cars");


		CarSelection ();
		if (PlayerPrefs.GetInt ("mode") == 2) {
			// Only the renderer is disabled, so the arrow object stays active but is not drawn.
			GameObject.FindGameObjectWithTag ("arrow").GetComponent<MeshRenderer> ().enabled = false;
		}
		if (PlayerPrefs.GetInt ("mode") == 3) {
			GameObject.FindGameObjectWithTag ("arrow").GetComponent<MeshRenderer> ().enabled = false;
		}
		Debug.Log ("soud" + awaz);
		SoundCheck ();
	}
		
	
	void Update () {
		
	}
	/// <summary>
	/// A saved value other than 0 or 1 leaves AudioListener.pause as it was.
	/// </summary>
	public void SoundCheck(){
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;	
		}
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.pause = true;	
		}
	}
	/// <summary>
	/// Car indices 0 to 8 map to GameObject1 to GameObject9; for example, car 4 spawns GameObject5.
	/// Any other index spawns nothing.
	/// </summary>
	public void CarSelection ()
	{
		if (car == 0) {
			Instantiate (GameObject1, transform.position, transform.rotation);
		}
		if (car == 1) {
			Instantiate (GameObject2, transform.position, transform.rotation);
		}
		if (car == 2) {
			Instantiate (GameObject3, transform.position, transform.rotation);
		}
		if (car == 3) {
			Instantiate (GameObject4, transform.position, transform.rotation);
		}
		if (car == 4) {
			Instantiate (GameObject5, transform.position, transform.rotation);
		}
		if (car == 5) {
			Instantiate (GameObject6, transform.position, transform.rotation);
		}
		if (car == 6) {
			Instantiate (GameObject7, transform.position, transform.rotation);
		}
		if (car == 7) {
			Instantiate (GameObject8, transform.position, transform.rotation);
		}
		if (car == 8) {
			Instantiate (GameObject9, transform.position, transform.rotation);
		}
	}

	
	public GameObject GameObject1;
	public GameObject GameObject2;
	public GameObject GameObject3;
	public GameObject GameObject4;
	public GameObject GameObject5;
	public GameObject GameObject6;
	public GameObject GameObject7;
	public GameObject GameObject8;
	public GameObject GameObject9;
	int level;
	int car;
	int awaz;
	public string levelname;
}
