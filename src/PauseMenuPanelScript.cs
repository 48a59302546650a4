/*
 * Pause menu. Resume returns to the state saved before pausing, and the other buttons load level
 * selection or the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuPanelScript : MonoBehaviour
{
    public PauseMenuPanelScript()
    {
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void pushResumeButton()
    {
        // Only PLAYING and TOUCH_WAIT are restored; for any other last state the button changes
        // nothing.
        if (Global.m_LastGameState == Constants.GameState.PLAYING)
        {
            GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
        }
        else if (Global.m_LastGameState == Constants.GameState.TOUCH_WAIT)
        {
            GameControllerScript.setCurrentGameState(Constants.GameState.TOUCH_WAIT);
        }
    }
    public void pushSeleceLevelButton()
    {
        // Sets the selection panel's static index first, so browsing starts at the paused level.
        SelectLevelPanelScript.m_LevelNum = Global.m_LevelNum;
        GameControllerScript.loadLevel(Global.m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushMainMenuButton()
    {
        // Loads index 0 with argument 2, the same pairing the other panels use before MAIN_MENU.
        GameControllerScript.loadLevel(0, 2);
        GameControllerScript.setCurrentGameState(Constants.GameState.MAIN_MENU);

    }
}
