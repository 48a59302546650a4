/*
 * Game-over panel. It offers restart, main menu, level select and an external page, plus a skip
 * path. The skip path shows a reward interstitial, unlocks the next level index, saves, and moves
 * to the after-video state. setButtons shows the rewarded-video button only while the next level
 * is still locked.
 */
using UnityEngine;

public class GameOverPanelScript : MonoBehaviour
{
    public GameObject m_ShowRewardedVideoButton;

    public GameOverPanelScript()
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
    public void setButtons()
    {
        // Visible only when the next index is within 47 and above the unlock maximum. For example,
        // level 5 with max 5 gives 6 > 5, so the button shows; max 6 hides it.
        if (Global.m_LevelNum + 1 <= 47 && (Global.m_LevelNum + 1) > Global.m_CouldPlayLevelNumMax)
        {
            m_ShowRewardedVideoButton.SetActive(true);
        }
        else
        {
            m_ShowRewardedVideoButton.SetActive(false);
        }
    }
    public void pushRestartButton()
    {
        GameControllerScript.requestInterstitialAd();
        GameControllerScript.setDefault();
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
        SelectLevelPanelScript.m_LevelNum = Global.m_LevelNum;
        GameControllerScript.loadLevel(Global.m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushMoreGamesButton()
    {
        Application.OpenURL("http://moregames.example/from_apps/main.html");
    }
    public void pushSkipButton()
    {
        Debug.Log("skip");
        GameControllerScript.showRewardInterstitial();
        // Uses >=, so when the maximum already equals the next index it is rewritten with the same
        // value and saved again. For example, level 5 with max 6 still saves 6.
        if (Global.m_LevelNum + 1 <= 47 && (Global.m_LevelNum + 1) >= Global.m_CouldPlayLevelNumMax)
        {
            Global.m_CouldPlayLevelNumMax = Global.m_LevelNum + 1;
            GameControllerScript.saveGameData();
        }
        GameControllerScript.setCurrentGameState(Constants.GameState.AFTER_REWARDED_VIDEO);
    }
}
