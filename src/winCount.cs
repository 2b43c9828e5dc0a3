/*
 * Holds a static win total that survives scene loads and redraws it as "Wins: N" every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class winCount : MonoBehaviour
{
    public GameObject wins;
    public static int winC = 0;

    // Update is called once per frame
    void Update()
    {
        wins.GetComponent<Text>().text = "Wins: " + winC;
    }

    public static void addWin()
    {
        winC += 1;
    }
}
