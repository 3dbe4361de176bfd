using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Mode picker. Writes "mode" as 1–3: mode 1 races the scenes 15–24, mode 2 the scenes 1–10 and
/// mode 3 the scenes 25–34. Level selection reads it next.
/// </summary>
public class modeSelect : MonoBehaviour
{
	public void mode1(){
		PlayerPrefs.SetInt ("mode", 1);
		SceneManager.LoadScene ("levelSelection");
	}
	public void mode2(){
		PlayerPrefs.SetInt ("mode", 2);
		SceneManager.LoadScene ("levelSelection");
	}
	public void mode3(){
		PlayerPrefs.SetInt ("mode", 3);
		SceneManager.LoadScene ("levelSelection");
	}
}
