/*
 * Drives the play scene and checks the state it leaves in Global and on the level objects. Input
 * comes from Game.run scripts of taps, presses, moves, waits and collisions, and from direct
 * GameControllerScript calls. Game.restart reloads the scene, so the asserts after it show which
 * values were written to save data rather than only held in memory. Game.run and Game.capture
 * return a log, so the tests look for sound, ad and admob lines in it to catch effects that leave
 * no state.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void loadLevelPlaysOrShowsTheLevel()
    {
        Game.start();
        GameControllerScript.loadLevel(2, 0);
        // Level 2 resolves to the LevelData008 prefab, not LevelData002, so the level number and
        // the prefab's index differ.
        Assert.Equal("LevelData008(Clone)", Global.m_LevelDataObject.name);
        Assert.Equal(2, Global.m_LevelNum);
        Assert.Equal(30f, Global.m_GoalTime);
        Assert.Equal(0f, Global.m_Time);
        // The prefab's Plane child stays inactive and only marks a position; the live plate and
        // its string collider are moved onto it.
        GameObject marker = Global.m_LevelDataObject.transform.Find("Plane").gameObject;
        Assert.False(marker.activeSelf);
        Assert.Equal(marker.transform.position, Global.m_Plane.transform.position);
        Assert.Equal(marker.transform.position, Global.m_PlaneColliderString.transform.position);

        GameObject plate = Global.m_Plane;
        // With a second argument of 1 the level's data is loaded, but m_LevelNum stays 2 and the
        // same plate object is reused; the restart confirms that 2 was the saved level.
        GameControllerScript.loadLevel(3, 1);
        Assert.Equal("LevelData003(Clone)", Global.m_LevelDataObject.name);
        Assert.Equal(2, Global.m_LevelNum);
        Assert.Same(plate, Global.m_Plane);
        Game.restart();
        Assert.Equal(2, Global.m_LevelNum);
    }

    [Fact]
    public void loadLevelClampsClearsAndKeepsThePlayTimeOfTheSameLevel()
    {
        Game.start();
        // 48 lies past the last level and -1 lies below the first, and both fall back to
        // LevelData000.
        GameControllerScript.loadLevel(48, 0);
        Assert.Equal("LevelData000(Clone)", Global.m_LevelDataObject.name);
        GameControllerScript.loadLevel(-1, 1);
        Assert.Equal("LevelData000(Clone)", Global.m_LevelDataObject.name);
        GameObject level = Global.m_LevelDataObject;
        GameControllerScript.loadLevel(5, 2);
        Assert.False(level.activeInHierarchy);
        Assert.Null(Game.find("LevelData007(Clone)"));

        // Reloading level 5 keeps the interstitial counter at 40, while switching to level 6
        // resets it to 0.
        Global.m_TimeCountForInterstitialShow = 40f;
        GameControllerScript.loadLevel(5, 0);
        Assert.Equal(40f, Global.m_TimeCountForInterstitialShow);
        GameControllerScript.loadLevel(6, 0);
        Assert.Equal(0f, Global.m_TimeCountForInterstitialShow);
    }

    [Fact]
    public void dragMovesThePlateOneAndAHalfTimesTheFingerInsideTheScreen()
    {
        Game.start();
        // The small move after the press is enough to set the touching status to 1 before any real
        // drag.
        Game.run("tap pushResumeButton", "press 320 300", "move 325 300");
        Assert.Equal(1, Global.m_TouchingStatus);
        Game.run("move 320 350");
        Assert.Equal(new Vector3(0f, -3f, 0f), Global.m_Plane.transform.position);
        Game.run("move 416 350");
        // The string collider's x position of 0.75 is half the plate's 1.5, and its x scale equals
        // 1.5.
        Assert.Equal(1.5f, Global.m_Plane.transform.position.x, 3);
        Assert.Equal(0.75f, Global.m_PlaneColliderString.transform.position.x, 3);
        Assert.Equal(1.5f, Global.m_PlaneColliderString.transform.localScale.x, 3);
        // A move far past the right edge clamps the plate to half the screen width.
        Game.run("move 2000 350");
        Assert.Equal(Global.m_ScreenWidth / 2f, Global.m_Plane.transform.position.x, 3);
        // After release, further moves no longer drag the plate.
        Game.run("release", "move 100 350");
        Assert.Equal(Global.m_ScreenWidth / 2f, Global.m_Plane.transform.position.x, 3);
        Assert.Equal("00:29", Global.m_ButtonPanel.GetComponent<ButtonPanelScript>().m_TimeText.text);
    }

    [Fact]
    public void survivingThirtySecondsClearsAndSavesTheLevel()
    {
        Game.start();
        // 29.9 seconds is just under the 30 second goal, so play continues; another 0.2 passes it.
        Game.run("tap pushResumeButton", "wait 29.9");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        string log = Game.run("wait 0.2");
        Assert.Equal(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR, Game.state());
        // Clearing level 0 unlocks level 1 and sets clear flag 0 at once, before any ad, and the
        // restart shows both were saved.
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
        Assert.Equal(1, Global.m_ClearFlag[0]);
        // Three more seconds move from the wait state to AD_SHOW with the top banner up; about 33
        // seconds of play is too little for an interstitial.
        log += Game.run("wait 3.1");
        Assert.Equal(Constants.GameState.AD_SHOW, Game.state());
        Assert.True(Global.m_BannerAd.IsShown());
        Assert.DoesNotContain("ad shown", log);
        Game.restart();
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
        Assert.Equal(1, Global.m_ClearFlag[0]);
    }

    [Fact]
    public void anInterstitialShowsOnlyAfterFortyFiveSecondsOfPlay()
    {
        Game.start();
        Game.run("tap pushResumeButton");
        // Starting the counter at 16 gives about 46 seconds once the 30 second goal is reached, so
        // the interstitial shows during the next wait and the counter resets to 0.
        Global.m_TimeCountForInterstitialShow = 16f;
        Game.run("wait 30.1");
        Assert.Contains("ad shown: YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID", Game.run("wait 1.1"));
        Assert.Equal(0f, Global.m_TimeCountForInterstitialShow);
        Game.run("wait 2");
        // After the interstitial the round still ends in GAME_CLEAR, with the second banner
        // hidden.
        Assert.Equal(Constants.GameState.GAME_CLEAR, Game.state());
        Assert.False(Global.m_BannerAd2.IsShown());

        // Level 48 has no next level.
        Global.m_LevelNum = 47;
        // Setting GAME_CLEAR directly at index 47 hides the next-level button, and a tap on it
        // leaves the state unchanged.
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        Assert.False(Global.m_GameClearPanel.GetComponent<GameClearPanelScript>().m_NextLevelButton.activeSelf);
        Game.run("tap pushNextLevelButton");
        Assert.Equal(Constants.GameState.GAME_CLEAR, Game.state());
    }

    [Fact]
    public void touchingTheGoalUnlocksTheNextLevel()
    {
        Game.start();
        // Touching the goal clears the level at once, without waiting out the goal time.
        Game.run("tap pushResumeButton", "hit Plane Goal");
        Assert.Equal(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR, Game.state());
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
        Game.restart();
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
    }

    [Fact]
    public void closingTheAdPanelAsksForABannerAndEndsTheRound()
    {
        Game.start();
        Game.run("tap pushResumeButton", "hit Plane Goal", "wait 3.1");
        Assert.Equal(Constants.GameState.AD_SHOW, Game.state());
        // Closing the ad panel logs a banner request and moves on to GAME_CLEAR.
        Assert.Contains("admob: request banner ad", Game.run("tap pushCloseButton"));
        Assert.Equal(Constants.GameState.GAME_CLEAR, Game.state());
    }

    [Fact]
    public void aCrashExplodesThePlateAndEndsInGameOver()
    {
        Game.start();
        Game.run("tap pushResumeButton");
        // A ShootBlock hit plays se0, activates 100 pooled particles, hides the plate and its
        // string, then passes through the same ad wait as a clear, ending in GAME_OVER.
        Assert.Contains("sound: se0", Game.run("hit Plane ShootBlock"));
        Assert.Equal(100, Game.flying(Global.m_Particle));
        Assert.False(Global.m_Plane.activeSelf);
        Assert.False(Global.m_PlaneColliderString.activeSelf);
        Assert.Equal(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER, Game.state());
        Game.run("wait 3.1");
        Assert.Equal(Constants.GameState.AD_SHOW, Game.state());
        Assert.True(Global.m_BannerAd.IsShown());
        Game.run("tap pushCloseButton");
        Assert.Equal(Constants.GameState.GAME_OVER, Game.state());
    }

    [Fact]
    public void theStringCrashesOnAnythingButTheGoal()
    {
        Game.start();
        // A string trigger against the goal changes nothing, so play goes on.
        Game.run("tap pushResumeButton", "trigger PlaneColliderString Goal");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        // With sound off, a MoveBlock trigger on the string logs no sound but still destroys the
        // plate.
        Global.m_SoundFlag = 0;
        Assert.DoesNotContain("sound:", Game.run("trigger PlaneColliderString MoveBlock"));
        Assert.False(Global.m_Plane.activeSelf);
        Assert.Equal(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER, Game.state());
    }

    [Fact]
    public void theSoundButtonFlipsSwapsAndSavesTheFlag()
    {
        // Start logs the background music.
        Assert.Contains("sound: bgm", Game.start());
        Game.run("tap pushResumeButton", "wait 0.1");
        ButtonPanelScript buttons = Global.m_ButtonPanel.GetComponent<ButtonPanelScript>();
        Assert.True(buttons.m_SoundOnImage.activeSelf);
        Assert.False(buttons.m_SoundffImage.activeSelf);
        Game.run("tap pushSoundButton");
        Assert.Equal(0, Global.m_SoundFlag);
        Assert.False(buttons.m_SoundOnImage.activeSelf);
        Assert.True(buttons.m_SoundffImage.activeSelf);
        // playSound honours the flag, so se0 is silent after the button turned sound off.
        Assert.DoesNotContain("sound: se0", Game.capture(() => GameControllerScript.playSound(0)));
        Game.restart();
        Assert.Equal(0, Global.m_SoundFlag);
    }
}
