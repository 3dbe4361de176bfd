/*
 * Lets the player pick a car in a 3D garage and then start the saved level. Start hides the
 * loading canvas, reads the saved level number and turns it into a scene name through LevelCheck.
 * A left click on a car model stores that car's id under the "car" key and loads that scene. next
 * and previous step through the cars array, activating the new entry and deactivating the one just
 * left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Garage : MonoBehaviour
{

    /// <summary>
    /// Saved level number, read once in Start; only the values 1 to 15 are turned into scene names.
    /// </summary>
    private int level;// Start is called before the first frame update
    public Canvas Loading;
    /// <summary>
    /// Public, so a value set in the Inspector stays when the saved level is outside 1 to 15. An
    /// example is 0, which GetInt returns when no "level" key exists. LevelCheck only ever
    /// overwrites it with the digits of level.
    /// </summary>
    public string levelname;
    public GameObject[] cars;
    /// <summary>
    /// Index of the shown entry in cars; starts at 0, and next and previous keep it within 0 to 10.
    /// </summary>
    private int CarIndex;
    void Start()
    {
        // Hidden at start; only LoadingAndNext turns it back on.
        Loading.enabled = false;
        level = PlayerPrefs.GetInt("level");
        Debug.Log("leve" + level);
        // Must run after level is read, since levelname is derived from it and every scene load in
        // Update uses levelname.
        LevelCheck();
    }

    /// <summary>
    /// Each value is tested on its own, for example level 12 sets "12"; any value outside 1 to 15
    /// leaves levelname as it was.
    /// </summary>
    public void LevelCheck()
    {
        if (level == 1)
        {
            levelname = "1";
        }
        if (level == 2)
        {
            levelname = "2";
        }
        if (level == 3)
        {
            levelname = "3";
        }
        if (level == 4)
        {
            levelname = "4";
        }
        if (level == 5)
        {
            levelname = "5";
        }
        if (level == 6)
        {
            levelname = "6";
        }
        if (level == 7)
        {
            levelname = "7";
        }
        if (level == 8)
        {
            levelname = "8";
        }
        if (level == 9)
        {
            levelname = "9";
        }
        if (level == 10)
        {
            levelname = "10";
        }
        if (level == 11)
        {
            levelname = "11";
        }
        if (level == 12)
        {
            levelname = "12";
        }
        if (level == 13)
        {
            levelname = "13";
        }
        if (level == 14)
        {
            levelname = "14";
        }
        if (level == 15)
        {
            levelname = "15";
        }
    }

    // Update is called once per frame
    void Update()
    {

        // A left click casts a ray from the main camera. The name of the object hit decides which
        // car id (1 to 11) is saved under "car" before the level loads.
        if (Input.GetMouseButtonDown(0))

        {

            // Camera.main is the camera tagged MainCamera, and the ray passes through the cursor
            // position in screen pixels.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit Hit;

            // Nothing under the cursor means no car id is written and no scene is loaded.
            if (!Physics.Raycast(ray, out Hit))
                return;



            // Names are compared exactly, suffixes such as " 1" included, so renaming a model in
            // the scene breaks its branch.
            if (Hit.transform.gameObject.name == "2")

            {
                PlayerPrefs.SetInt("car", 1);
                Debug.Log("2 Called");
                // Only this branch loads asynchronously and schedules the loading canvas; the
                // other branches load synchronously.
                SceneManager.LoadSceneAsync(levelname);

                // Invoke finds the method by its string name after 0.1 seconds, so renaming
                // LoadingAndNext means changing this string too.
                Invoke("LoadingAndNext",0.1f) ;


            }

            if (Hit.transform.gameObject.name == "Boca 1")

            {
                PlayerPrefs.SetInt("car", 2);
                SceneManager.LoadScene(levelname);
            }


            if (Hit.transform.gameObject.name == "Bullet351")

            {
                PlayerPrefs.SetInt("car", 3);
                SceneManager.LoadScene(levelname);
            }


            if (Hit.transform.gameObject.name == "Eclipse 1")

            {
                PlayerPrefs.SetInt("car", 4);
                SceneManager.LoadScene(levelname);
            }

            if (Hit.transform.gameObject.name == "ForceZ 1")

            {
                PlayerPrefs.SetInt("car", 5);
                SceneManager.LoadScene(levelname);
            }

            if (Hit.transform.gameObject.name == "Hound 1")

            {
                PlayerPrefs.SetInt("car", 6);
                SceneManager.LoadScene(levelname);
            }

            if (Hit.transform.gameObject.name == "Juggernaut 1")

            {
                PlayerPrefs.SetInt("car", 7);
                SceneManager.LoadScene(levelname);
            }


            if (Hit.transform.gameObject.name == "Spear 1")

            {
                PlayerPrefs.SetInt("car", 8);
                SceneManager.LoadScene(levelname);
            }


            if (Hit.transform.gameObject.name == "Meister 1")

            {
                PlayerPrefs.SetInt("car", 9);
                SceneManager.LoadScene(levelname);
            }


            if (Hit.transform.gameObject.name == "PetiteXS 1")

            {
                PlayerPrefs.SetInt("car", 10);
                SceneManager.LoadScene(levelname);
            }
            if (Hit.transform.gameObject.name == "mobDevice")

            {
                PlayerPrefs.SetInt("car", 11);
                SceneManager.LoadScene(levelname);
            }
            else if (Hit.transform.gameObject.name == "mobDevice")

            {
                PlayerPrefs.SetInt("car", 12);
                SceneManager.LoadScene(levelname);
            }



        }

    }
    /// <summary>
    /// Reached only through the Invoke in Update; it re-enables the canvas that Start disabled.
    /// </summary>
    public void LoadingAndNext()
    {


        Debug.Log(":Loading functiobn");
        
            Loading.enabled = true;
          

        

    }

    /// <summary>
    /// Steps forward through cars, showing the new one and hiding the previous. cars must hold at
    /// least 11 entries, indices 0 to 10. At index 10 it wraps to cars[0], as CharacterSelector
    /// does.
    /// </summary>
    public void next()
    {
        if (CarIndex == 10)
        {
            CarIndex = 0;
            cars[10].SetActive(false);
            cars[CarIndex].SetActive(true);
        }

        else
        {

            Debug.Log(CarIndex);
            // Example: CarIndex 3 becomes 4, so cars[4] is shown and then cars[3] is hidden.
            CarIndex = CarIndex + 1;
            cars[CarIndex].SetActive(true);
            cars[CarIndex - 1].SetActive(false);
        }

    }

    /// <summary>
    /// Steps backward. From 0 it wraps to cars[10], hiding cars[0].
    /// </summary>
    public void previous()

    {
        if (CarIndex == 0)
        {
            CarIndex = 10;
            cars[0].SetActive(false);
            cars[CarIndex].SetActive(true);
        }
        else
        {

            Debug.Log(CarIndex);
            // Example: CarIndex 5 becomes 4, so cars[4] is shown and cars[5] is hidden.
            CarIndex = CarIndex - 1;
            cars[CarIndex].SetActive(true);
            cars[CarIndex + 1].SetActive(false);
        }
    }
}
