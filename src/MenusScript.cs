/*
 * Maps the saved level number to a scene name and loads that scene once a car is chosen. Start
 * reads "level" from PlayerPrefs, and LevelCheck turns the values 1 to 15 into the matching digit
 * string in levelname. Each public carN method stores N under the "car" key and then loads
 * levelname synchronously, so these methods depend on Start having run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
public class MenusScript : MonoBehaviour
{
    private int level;
    /// <summary>
    /// Public, so an Inspector value survives whenever the saved level is not between 1 and 15.
    /// </summary>
    public string levelname;
    void Start()
    {
        // GetInt gives 0 when no "level" key exists, which LevelCheck does not map.
        level = PlayerPrefs.GetInt("level");
        Debug.Log("leve" + level);
        LevelCheck();
    }
    void Update()
    {

    }

    /// <summary>
    /// Tests each value separately; for example 7 gives "7", while 0 or 16 change nothing.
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

    /// <summary>
    /// Writes car id 1 before loading, so the next scene can read it back from PlayerPrefs.
    /// </summary>
    public void car1()
    {
        PlayerPrefs.SetInt("car", 1);
        // Logs the scene name that is about to be loaded, which helps when it was left unset.
        Debug.Log(levelname);
        SceneManager.LoadScene(levelname);
    }

    public void car2()
    {
        PlayerPrefs.SetInt("car", 2);
        SceneManager.LoadScene(levelname);
    }
    public void car3()
    {
        PlayerPrefs.SetInt("car", 3);
        SceneManager.LoadScene(levelname);
    }
    public void car4()
    {
        PlayerPrefs.SetInt("car", 4);
        SceneManager.LoadScene(levelname);
    }
    public void car5()
    {
        PlayerPrefs.SetInt("car", 5);
        SceneManager.LoadScene(levelname);
    }
    public void car6()
    {
        PlayerPrefs.SetInt("car", 6);
        SceneManager.LoadScene(levelname);
    }
    public void car7()
    {
        PlayerPrefs.SetInt("car", 7);
        SceneManager.LoadScene(levelname);
    }
    public void car8()
    {
        PlayerPrefs.SetInt("car", 8);
        SceneManager.LoadScene(levelname);
    }
    public void car9()
    {
        PlayerPrefs.SetInt("car", 9);
        SceneManager.LoadScene(levelname);
    }
    public void car10()
    {
        PlayerPrefs.SetInt("car", 10);
        SceneManager.LoadScene(levelname);
    }
    public void car11()
    {
        PlayerPrefs.SetInt("car", 11);
        Debug.Log(levelname);
        SceneManager.LoadScene(levelname);
    }
    /// <summary>
    /// Same pattern as the other carN methods, storing the highest id, 12.
    /// </summary>
    public void car12()
    {
        PlayerPrefs.SetInt("car", 12);
        SceneManager.LoadScene(levelname);
    }


}
