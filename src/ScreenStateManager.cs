/*
 * Runs the title screen and the switch into play. While in Start, it keeps the platform spawner
 * inactive and the start text visible until Space is held. In InGame it activates the spawner and
 * hides both texts. Escape quits the application in either state.
 */
using UnityEngine;

public class ScreenStateManager : MonoBehaviour
{
    public GameObject PlatformSpawner;
    public GameObject startText;
    public GameObject titleText;
    public ScreenState screenState;
    static public int soundNum = 0;
    static public int walpaperNum;
    static public int buttonNum;
    public enum ScreenState
    {
        Start = 0,
        InGame = 1
    }

    private bool initGame;
     
    // Start is called before the first frame update
    void Start()
    {
        screenState = ScreenState.Start;
    }

    // Update is called once per frame
    void Update()
    {
       if (screenState == ScreenState.Start)
        {
            PlatformSpawner.SetActive(false);
            // GetKey reads the held state, so holding Space switches as soon as the frame sees it.
            if (Input.GetKey(KeyCode.Space))
            {
                screenState = ScreenState.InGame;
            }
            // This runs after the check above, so the text stays on for the frame that switches
            // state.
            startText.SetActive(true);
        }
        else if (screenState == ScreenState.InGame && !initGame)
        {
            PlatformSpawner.SetActive(true);
            startText.SetActive(false);
            titleText.SetActive(false);
        }

        if (Input.GetKey(KeyCode.Escape))
            Application.Quit();
    }

 
}
