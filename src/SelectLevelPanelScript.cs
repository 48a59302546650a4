/*
 * Level-selection screen. A static index that other panels can set chooses the shown level. The
 * navigation buttons move that index within the unlocked range and reload it with load argument 1.
 * Update lets each preview run for two seconds of game time and then sets Time.timeScale to 0, and
 * refreshTexts restarts that timer and updates the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelPanelScript : MonoBehaviour
{
    /// <summary>
    /// Static, so other panels can set it before switching here and it outlives any panel instance.
    /// </summary>
    public static int m_LevelNum = 0;
    public Text m_LevelNumText;
    public GameObject m_ClearText;

    /// <summary>
    /// 0 means the preview timer is running; 1 means time has already been frozen.
    /// </summary>
    [HideInInspector]
    public int m_PauseFlag;
    [HideInInspector]
    public float m_Time;
    public SelectLevelPanelScript()
    {
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Lets the preview run for 2 seconds of game time, then freezes time once
        // until refreshTexts resets the timer.
        if (m_PauseFlag == 0)
        {
            m_Time += Time.deltaTime;
            if (m_Time > 2f)
            {
                m_PauseFlag = 1;
                Time.timeScale = 0f;
            }
        }
    }
    public void refreshTexts()
    {
        // Resetting here restarts the two-second preview; this method does not restore timeScale
        // itself.
        m_Time = 0f;
        m_PauseFlag = 0;
        refreshClearText();
        refreshLevelNumText();
    }
    public void refreshClearText()
    {
        if (Global.m_ClearFlag[m_LevelNum] == 1)
        {
            m_ClearText.SetActive(false);
        }
        else {
            m_ClearText.SetActive(false);

        }
    }
    public void refreshLevelNumText()
    {

        string str;
        // The display is one-based: index 0 shows "LEVEL 001", and a cleared level adds " /
        // CLEAR".
        if (Global.m_ClearFlag[m_LevelNum] == 1)
        {
            str = string.Format("LEVEL {0:D3} / CLEAR", m_LevelNum + 1);
        }
        else {
            str = string.Format("LEVEL {0:D3}", m_LevelNum + 1);
        }
        m_LevelNumText.text = str;
    }

    public void pushMainMenuButton()
    {
        GameControllerScript.loadLevel(0, 2);
        GameControllerScript.setCurrentGameState(Constants.GameState.MAIN_MENU);
    }

    public void pushStartButton()
    {
        GameControllerScript.requestInterstitialAd();
        GameControllerScript.loadLevel(m_LevelNum, 0);
        GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
    }

    public void pushNextButton()
    {
        // Wraps to 0 past 47, or when the next index is still locked. For example, at 5 with max 5
        // it wraps to 0, and with max 6 it moves to 6.
        if (m_LevelNum + 1 > 47)
        {
            m_LevelNum = 0;
        }
        else if ((m_LevelNum + 1) <= 47 && (m_LevelNum + 1) > Global.m_CouldPlayLevelNumMax)
        {
            m_LevelNum = 0;
        }
        else if ((m_LevelNum + 1) <= Global.m_CouldPlayLevelNumMax)
        {
            m_LevelNum++;
        }
        GameControllerScript.loadLevel(m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushNext2Button()
    {
        // Jumps ten but never past the unlock maximum. For example, index 3 with max 8 lands on 8,
        // and with max 20 it lands on 13.
        if ((m_LevelNum + 10) > Global.m_CouldPlayLevelNumMax)
        {
            m_LevelNum = Global.m_CouldPlayLevelNumMax;
        }
        else {
            m_LevelNum += 10;
        }
        GameControllerScript.loadLevel(m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushPrevButton()
    {
        // From 0 it wraps to the unlock maximum instead of going negative.
        if (m_LevelNum <= 0)
        {
            m_LevelNum = Global.m_CouldPlayLevelNumMax;
        }
        else {
            m_LevelNum--;
        }
        GameControllerScript.loadLevel(m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
    public void pushPrev2Button()
    {
        // Steps back ten, clamped at 0; for example, 4 goes to 0 and 14 goes to 4.
        if ((m_LevelNum - 10) < 0)
        {
            m_LevelNum = 0;
        }
        else {
            m_LevelNum -= 10;
        }
        GameControllerScript.loadLevel(m_LevelNum, 1);
        GameControllerScript.setCurrentGameState(Constants.GameState.SELECT_LEVEL);
    }
}
