/*
 * Main menu buttons. They open an external page, go to level selection at the current level, or
 * reload the current level and resume play.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPanelScript : MonoBehaviour
{
    public MainMenuPanelScript()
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
    public void pushMoreGamesButton()
    {
        Application.OpenURL("http://moregames.example/from_apps/main.html");
    }
    public void pushSelectLevelButton()
    {
        // Sets the selection panel's static index before loading, so it opens on the current
        // level.
        SelectLevelPanelScript.m_LevelNum = Global.m_LevelNum;
        GameControllerScript.loadLevel(Global.m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushResumeButton()
    {
        // Resume reloads the current index with argument 0, the pairing other panels use before
        // PLAYING.
        GameControllerScript.loadLevel(Global.m_LevelNum, 0);
        GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);

    }
    
}
