using UnityEngine;
using UnityEngine.SceneManagement;
public class Pause : MonoBehaviour
{
    public GameObject FailedCanvas;
    public GameObject RCCCanvas;
    public GameObject PauseCanvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the driving UI and the fail screen, then shows the pause menu.
    /// </summary>
    public void pause()
    {
        RCCCanvas.SetActive(false);
        FailedCanvas.SetActive(false);
        PauseCanvas.SetActive(true);

        // A time scale of 0 freezes physics and time-based motion. Whatever resumes play must set
        // it back, because scene loads do not reset it.
        Time.timeScale = 0;
    }


  
}
