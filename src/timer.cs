/*
 * Counts down a time limit and shows it as mm:ss each frame, then shows the time-over menu at
 * zero. Start chooses the limit from the saved mode. Mode 1 uses a level-based limit, and modes 2
 * and 3 use 150 seconds. Any other mode keeps the value set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {
    
    public GameObject timeoverMenu;
    public float timerr;
    public Text textmeshProText;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("mode") == 1) {
            differeenttimer();
        }
        if (PlayerPrefs.GetInt("mode") == 2)
        {
            timerr = 150;
        }
        if (PlayerPrefs.GetInt("mode") == 3)
        {
            timerr = 150;
        }
    }

    /// <summary>
    /// Levels 1 to 4 get 130 seconds, which shows as 02:10. Every other level gets 150.
    /// </summary>
    public void differeenttimer() {

        if (PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 4 )
        {
            timerr = 130;
        }
        else {
            timerr = 150;
        }
    }
	// Update is called once per frame
	void Update () {
        

        timerr -= Time.deltaTime;

        // Shows minutes and seconds, rounded to the second, so 150 shows as 02:30.
        string time = System.TimeSpan.FromSeconds(System.Math.Round(timerr)).ToString(@"mm\:ss");
        textmeshProText.text = time;

        // The countdown keeps going below zero, so once time runs out the menu is activated again
        // on every frame.
        if (timerr <= 0)
        {


            timeoverMenu.SetActive (true);


		}



	}

    bool ads;

}
