/*
 * Closes the ad panel. It requests the next ad, then moves to the end state that the game paused
 * before: game over or game clear.
 */
using UnityEngine;

public class AdShowPanelScript : MonoBehaviour
{
    public AdShowPanelScript()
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
    public void pushCloseButton()
    {
        GameControllerScript.requestAd();
        // Any last state other than the game-over pause leads to GAME_CLEAR.
        if (Global.m_LastGameState == Constants.GameState.PAUSE_BEFORE_GAME_OVER)
        {
            GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        }
        else
        {
            GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        }
    }
}
