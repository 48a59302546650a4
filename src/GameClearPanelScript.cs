/*
 * Buttons for the level-clear panel. Each one loads a level index through GameControllerScript and
 * then sets the matching game state, except the button that opens an external page.
 */
using UnityEngine;

public class GameClearPanelScript : MonoBehaviour
{
    public GameObject m_NextLevelButton;

    public GameClearPanelScript()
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
    public void pushNextLevelButton()
    {
        // Nothing happens when the next index passes 47. Otherwise an interstitial is requested
        // before the next level loads.
        if (Global.m_LevelNum + 1 <= 47)
        {
            GameControllerScript.requestInterstitialAd();
            GameControllerScript.loadLevel(Global.m_LevelNum + 1, 0);
            GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
        }
    }
    public void pushMoreGamesButton()
    {
        Application.OpenURL("http://moregames.example/from_apps/main.html");
    }
    public void pushRestartButton()
    {
        // Replays the current index with load argument 0, the same argument used before every
        // switch to PLAYING.
        GameControllerScript.loadLevel(Global.m_LevelNum, 0);
        GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
    }
    public void pushMainMenuButton()
    {
        GameControllerScript.loadLevel(0, 2);
        GameControllerScript.setCurrentGameState(Constants.GameState.MAIN_MENU);
    }
    public void pushSeleceLevelButton()
    {
        // The selection panel's static index is set first, so browsing starts at the level just
        // played.
        SelectLevelPanelScript.m_LevelNum = Global.m_LevelNum;
        GameControllerScript.loadLevel(Global.m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
}
