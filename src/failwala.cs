using UnityEngine;
using UnityEngine.SceneManagement;
public class failwala : MonoBehaviour
{
  private  Scene  sc;
    // Start is called before the first frame update
    void Start()
    {
     // The scene is cached at Start, so Restart reloads the scene this object belongs to.
     sc = SceneManager.GetActiveScene();
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Restart()
    {
        SceneManager.LoadScene(sc.name);
    }

    public void GoToMainMenu()
    {
        // "01" must match a scene name in the build settings.
        SceneManager.LoadScene("01");
    }
}
