/*
 * In-play button bar. Each frame it shows the remaining time. It keeps two on/off images matched
 * to the global sound flag, pauses the game, and toggles the sound flag before handing it to the
 * save call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPanelScript : MonoBehaviour
{
    public GameObject m_SoundOnImage;
    public GameObject m_SoundffImage;

    public Text m_TimeText;

    public ButtonPanelScript()
    {
    }
    // Use this for initialization
    void Start()
    {
        setSoundButtonImage();
    }

    // Update is called once per frame
    void Update()
    {
        refreshTimeText();

    }
    public void refreshTimeText()
    {
        // Remaining time is goal time minus elapsed time. With 125.7 seconds left, minute is
        // (int)(125.7/60) = 2 and second is (int)5.7 = 5, shown as "02:05".
        int minute = (int)((Global.m_GoalTime - Global.m_Time) / 60f);
        int second = (int)(Global.m_GoalTime - Global.m_Time - minute * 60);
        m_TimeText.text = string.Format("{0:D2}:{1:D2}", minute, second);
    }
    public void setSoundButtonImage()
    {
        // Only a flag of exactly 1 counts as on; any other value shows the off image.
        if (Global.m_SoundFlag == 1)
        {
            m_SoundOnImage.SetActive(true);
            m_SoundffImage.SetActive(false);
        }
        else
        {
            m_SoundOnImage.SetActive(false);
            m_SoundffImage.SetActive(true);
        }

    }
    public void pushPauseButton()
    {
        GameControllerScript.setCurrentGameState(Constants.GameState.PAUSE);
    }
    public void pushSoundButton()
    {
        if (Global.m_SoundFlag == 1)
        {
            Global.m_SoundFlag = 0;
            m_SoundOnImage.SetActive(false);
            m_SoundffImage.SetActive(true);
        }
        else
        {
            Global.m_SoundFlag = 1;
            m_SoundOnImage.SetActive(true);
            m_SoundffImage.SetActive(false);
        }
        // Comes after the flip, so the save call runs with the updated global flag already in
        // place.
        GameControllerScript.saveSoundFlag();
    }
}
