using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public Text timerText;
    /// <summary>
    /// Static, so the value survives scene loads; only replayLvl1 restores it to 135.
    /// </summary>
    public static float timeLeft = 135f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;

        // Keeps running after the load call until the scene switches.
        if(timeLeft < 0)
        {
            SceneManager.LoadScene(5);
            
            
        }

        if (timeLeft < 30)
        {
            timerText.color = Color.red;
        }

        // Rounded for display, e.g. 29.6 shows as 30 yet is already red.
        timerText.text = "Class starts in: " + Mathf.Round(timeLeft) + " Seconds";
    }
}
