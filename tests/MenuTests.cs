/*
 * Taps the buttons of each menu panel through Game.run and checks the game state, Global's level
 * fields, the active Canvas panels and the lines the game prints, such as opened links and shown
 * ads. Tests often set a state straight through GameControllerScript.setCurrentGameState to reach
 * a panel without playing up to it. The step helper taps one selector button and returns
 * SelectLevelPanelScript.m_LevelNum, so a chain of steps traces the selector's moves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    private static int step(string _button)
    {
        Game.run("tap " + _button);
        return SelectLevelPanelScript.m_LevelNum;
    }

    /// <summary>
    /// Selecting a level from the start confirm panel is expected to open the selector on the
    /// loaded level 3, not on the 0 left in m_LevelNum.
    /// </summary>
    [Fact]
    public void startConfirmPanelStartsOrOpensTheSelector()
    {
        Game.start();
        SelectLevelPanelScript.m_LevelNum = 0;
        GameControllerScript.loadLevel(3, 0);
        GameControllerScript.setCurrentGameState(Constants.GameState.START_CONFIRM);
        // Game.panels lists the active children of Canvas, so only the start confirm panel is
        // expected open.
        Assert.Equal(new[] { "--StartConfirmPanel--" }, Game.panels());
        Game.run("tap pushSelectLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());
        Assert.Equal(3, SelectLevelPanelScript.m_LevelNum);
        Assert.Equal("LevelData003(Clone)", Global.m_LevelDataObject.name);

        GameControllerScript.setCurrentGameState(Constants.GameState.START_CONFIRM);
        Game.run("tap pushStartButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
    }

    [Fact]
    public void mainMenuResumesSelectsAndOpensMoreGames()
    {
        Game.start();
        Global.m_LevelNum = 5;
        Game.run("tap pushResumeButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.Equal("LevelData007(Clone)", Global.m_LevelDataObject.name);
        Game.run("tap pushPauseButton", "tap pushMainMenuButton", "tap pushSelectLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());
        Assert.Equal(5, SelectLevelPanelScript.m_LevelNum);
        Game.run("tap pushMainMenuButton");
        // Game.run returns what the taps printed, which is where the opened link shows.
        Assert.Contains("open url: http://moregames.example/from_apps/main.html", Game.run("tap pushMoreGamesButton"));
    }

    /// <summary>
    /// Level index 1 shows as LEVEL 002 with its clear flag, and starting from it sets m_LevelNum
    /// to 1.
    /// </summary>
    [Fact]
    public void levelSelectorShowsPreviewsAndStartsTheLevel()
    {
        Game.start();
        Global.m_CouldPlayLevelNumMax = 3;
        Global.m_ClearFlag[1] = 1;
        Game.run("tap pushSelectLevelButton");
        Text text = Global.m_SelectLevelPanel.GetComponent<SelectLevelPanelScript>().m_LevelNumText;
        Assert.Equal("LEVEL 001", text.text);
        Game.run("tap pushNextButton", "wait 1.9");
        Assert.Equal("LEVEL 002 / CLEAR", text.text);
        // The preview is expected to keep time running until somewhere between 1.9 and 2.1 s after
        // the tap, then stop it.
        Assert.Equal(1f, Time.timeScale);
        Game.run("wait 0.2");
        Assert.Equal(0f, Time.timeScale);
        Game.run("tap pushStartButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.Equal(1, Global.m_LevelNum);
        Game.run("tap pushPauseButton", "tap pushSeleceLevelButton", "tap pushMainMenuButton");
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
        // Back in the main menu the loaded level is expected hidden.
        Assert.False(Global.m_LevelDataObject.activeInHierarchy);
    }

    /// <summary>
    /// With 12 unlocked, a single step back from 0 wraps to 12 and forward from 12 wraps to 0,
    /// while a ten step back from 0 stays at 0; forward goes 0 to 10, then stops at 12, and back
    /// goes 12 to 2. With 47 unlocked, forward from 47 wraps to 0.
    /// </summary>
    [Fact]
    public void selectorStepsWrapAndStopWithinTheUnlockedLevels()
    {
        Game.start();
        Global.m_CouldPlayLevelNumMax = 12;
        Game.run("tap pushSelectLevelButton");
        Assert.Equal(12, step("pushPrevButton"));
        Assert.Equal("LevelData013(Clone)", Global.m_LevelDataObject.name);
        Assert.Equal(0, step("pushNextButton"));
        Assert.Equal(0, step("pushPrev2Button"));
        Assert.Equal(10, step("pushNext2Button"));
        Assert.Equal(12, step("pushNext2Button"));
        Assert.Equal(2, step("pushPrev2Button"));
        Assert.Equal(1, step("pushPrevButton"));
        Global.m_CouldPlayLevelNumMax = 47;
        SelectLevelPanelScript.m_LevelNum = 47;
        Assert.Equal(0, step("pushNextButton"));
    }

    [Fact]
    public void gameClearPanelButtons()
    {
        Game.start();
        Global.m_CouldPlayLevelNumMax = 47;
        Game.run("tap pushResumeButton");
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        Game.run("tap pushNextLevelButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.Equal(1, Global.m_LevelNum);
        // The plane is hit before the restart so the restart is expected to bring it back active.
        Game.run("hit Plane ShootBlock");
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        Game.run("tap pushRestartButton");
        Assert.Equal(1, Global.m_LevelNum);
        Assert.True(Global.m_Plane.activeInHierarchy);
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        Game.run("tap pushSeleceLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());
        Assert.Equal(1, SelectLevelPanelScript.m_LevelNum);
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_CLEAR);
        Assert.Contains("open url: http://moregames.example/from_apps/main.html", Game.run("tap pushMoreGamesButton"));
        Game.run("tap pushMainMenuButton");
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
    }

    /// <summary>
    /// The skip shows a rewarded ad, unlocks level 1 and lets the next level start.
    /// </summary>
    [Fact]
    public void gameOverSkipUnlocksAndPlaysTheNextLevel()
    {
        Game.start();
        Game.run("tap pushResumeButton", "hit Plane ShootBlock", "wait 3.1", "tap pushCloseButton");
        Assert.Equal(Constants.GameState.GAME_OVER, Game.state());
        GameObject skip = Global.m_GameOverPanel.GetComponent<GameOverPanelScript>().m_ShowRewardedVideoButton;
        Assert.True(skip.activeSelf);
        Assert.Contains("ad shown: YOUR_ANDROID_REWARD_INTERSTITIAL_AD_UNIT_ID", Game.run("tap pushSkipButton"));
        Assert.Equal(Constants.GameState.AFTER_REWARDED_VIDEO, Game.state());
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
        Game.run("tap pushNextLevelButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.Equal(1, Global.m_LevelNum);

        // Skip is hidden once the next level is unlocked.
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        // With level 1 current, a maximum of 1 keeps the skip shown and 2 hides it.
        Assert.True(skip.activeSelf);
        Global.m_CouldPlayLevelNumMax = 2;
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        Assert.False(skip.activeSelf);
        // The restart reopens the scene on the same save folder, and the expected 1 is the value
        // the skip set, not the 2 assigned straight to the field.
        Game.restart();
        Assert.Equal(1, Global.m_CouldPlayLevelNumMax);
    }

    [Fact]
    public void gameOverPanelButtons()
    {
        Game.start();
        Game.run("tap pushResumeButton", "hit Plane ShootBlock");
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        Game.run("tap pushRestartButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.True(Global.m_Plane.activeInHierarchy);
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        Game.run("tap pushSeleceLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());
        GameControllerScript.setCurrentGameState(Constants.GameState.GAME_OVER);
        Assert.Contains("open url: http://moregames.example/from_apps/main.html", Game.run("tap pushMoreGamesButton"));
        Game.run("tap pushMainMenuButton");
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
    }

    /// <summary>
    /// Pausing shows only the pause panel and the second banner ad and sets time to 0, and resuming
    /// sets it back to 1. The pause command pauses from play but is expected to leave the main menu
    /// as it is.
    /// </summary>
    [Fact]
    public void pauseStopsTimeAndResumesOnlyIntoPlay()
    {
        Game.start();
        Game.run("tap pushResumeButton", "tap pushPauseButton");
        Assert.Equal(Constants.GameState.PAUSE, Game.state());
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "--PauseMenuPanel--" }, Game.panels());
        Assert.True(Global.m_BannerAd2.IsShown());
        Game.run("tap pushResumeButton");
        Assert.Equal(Constants.GameState.PLAYING, Game.state());
        Assert.Equal(1f, Time.timeScale);
        Game.run("pause");
        Assert.Equal(Constants.GameState.PAUSE, Game.state());
        Game.run("tap pushSeleceLevelButton");
        Assert.Equal(Constants.GameState.SELECT_LEVEL, Game.state());

        // Resume does nothing after a pause that did not come from play.
        GameControllerScript.setCurrentGameState(Constants.GameState.PAUSE);
        Game.run("tap pushResumeButton");
        Assert.Equal(Constants.GameState.PAUSE, Game.state());
        Game.run("tap pushMainMenuButton", "pause");
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
    }
}
