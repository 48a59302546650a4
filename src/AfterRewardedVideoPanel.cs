/*
 * Runs after a rewarded video. Its button requests a reward interstitial, loads the following
 * level index and switches to PLAYING.
 */
using UnityEngine;

public class AfterRewardedVideoPanel : MonoBehaviour
{
    public AfterRewardedVideoPanel()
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
        // Does nothing once the next index would pass 47; for example, at level index 47 the sum
        // 48 fails the check.
        if (Global.m_LevelNum + 1 <= 47)
        {
            GameControllerScript.requestRewardInterstitialAd();
            GameControllerScript.loadLevel(Global.m_LevelNum + 1, 0);
            GameControllerScript.setCurrentGameState(Constants.GameState.PLAYING);
        }
    }
}
