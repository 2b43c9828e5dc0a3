using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Resets the static countdown, which LoadScene alone would not.
    /// </summary>
    public void replayLvl1()
    {
        // Scene indices must match the build settings order.
        SceneManager.LoadScene(1); //LVL 1
        Timer.timeLeft = 135f;
    }

    public void mainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void instructionsMenu()
    {
        SceneManager.LoadScene(3);
    }
    
    public void creditsMenu()
    {
        SceneManager.LoadScene(6);
    }

    public void quitGame()
    {
        // Has no effect in the editor.
        Application.Quit();
    }
}
