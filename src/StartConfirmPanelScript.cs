/*
 * Start confirmation. One button switches to PLAYING without loading anything, and the other opens
 * level selection on the current level.
 */
using UnityEngine;

public class StartConfirmPanelScript : MonoBehaviour
{
    public StartConfirmPanelScript()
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
    public void pushStartButton()
    {
        GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
    }
    public void pushSelectLevelButton()
    {
        // Sets the selection panel's static index first, so browsing starts at the current level.
        SelectLevelPanelScript.m_LevelNum = Global.m_LevelNum;
        GameControllerScript.loadLevel(Global.m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
}
