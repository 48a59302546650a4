/*
 * Boots each scene through Game.start and checks what its startup leaves behind: the play scene's
 * menu, object pools, ads and audio; the debug scene's hand-off to the play scene; the level
 * editor's saved order file; the camera's letterboxing; and banner and interstitial visibility
 * across game states. Results are read from Global, the scene hierarchy, files under
 * Application.persistentDataPath and the logs returned by Game.start, Game.run and Game.capture.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void playSceneStartsInTheMainMenu()
    {
        string log = Game.start();
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
        Assert.Equal(new[] { "--MainMenuPanel--" }, Game.panels());
        Assert.NotNull(Global.m_PlanePrefab);
        Assert.NotNull(Global.m_MissileSpriteSquare[10]);
        Assert.NotNull(Global.m_MissileSpriteBall[9]);
        // Startup pre-creates inactive pools of 500 missile blocks and 110 particles.
        Assert.Equal(500, Global.m_MissileBlock.Count(m => m != null && !m.activeSelf));
        Assert.Equal(110, Global.m_Particle.Count(p => p != null && !p.activeSelf));
        Assert.Contains("admob: received banner ad2", log);
        Assert.True(Global.m_InterstitialAd.IsLoaded());
        Assert.True(Global.m_RewardInterstitialAd.IsLoaded());
        Assert.Equal(10, Global.m_AudioSource.Length);
        Assert.True(GameObject.Find("CommonObjects").transform.Find("1").gameObject.activeSelf);
    }

    [Fact]
    public void debugSceneBootsPlayScene()
    {
        // DebugScene loads PlayScene, which then starts in the main menu just as a direct start
        // does.
        Game.start("DebugScene");
        Assert.Equal("PlayScene", EngineHost.sceneName);
        Assert.Equal(Constants.GameState.MAIN_MENU, Game.state());
        Assert.Equal(new[] { "--MainMenuPanel--" }, Game.panels());
    }

    [Fact]
    public void levelEditorSavesTheLevelsInOrderOfX()
    {
        Game.start("LevelEditor");
        string work = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "work")).FullName;
        string current = Environment.CurrentDirectory;
        // The working directory is switched only for the save and restored in finally even if the
        // tap throws, so other tests keep the original directory.
        Environment.CurrentDirectory = work;
        try
        {
            Game.run("tap pushSaveButton");
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
        string[] lines = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "LevelDataJyunban.txt"));
        Assert.Equal(100, lines.Length);
        // There is one line for each of 100 levels, each holding a data index and a level comment,
        // in the order of the levels' x positions.
        Assert.Equal(new[] { "7,//Level001", "3,//Level002", "0,//Level003", "1,//Level004" }, lines.Take(4));
    }

    [Fact]
    public void cameraIsLetterboxedTo640By960()
    {
        Game.start("CameraScene");
        // On 1080x1920, a 640:960 view fitted to the full width is 1620 high, which is 0.84375 of
        // the screen, leaving bars of 0.078125 above and below.
        Game.run("screen 1080 1920");
        Camera camera = Camera.main;
        Assert.Equal(new Rect(0f, 0.078125f, 1f, 0.84375f), camera.rect);
        Assert.Equal(540f, camera.orthographicSize);
        // On the wider 1280x960, a height of 960 gives a width of 640, half the screen, centred at
        // x 0.25.
        Game.run("screen 1280 960");
        Assert.Equal(new Rect(0.25f, 0f, 0.5f, 1f), camera.rect);
        Assert.Equal(480f, camera.orthographicSize);

        GameObject racket = Game.find("Racket");
        // Reflection reads the component's private racket field to check that it points at the
        // Racket object itself.
        FieldInfo found = typeof(CameraRotationSprite).GetField("racket", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Same(racket, found.GetValue(racket.GetComponent<CameraRotationSprite>()));
    }

    [Fact]
    public void adsAreShownAsTheStatesSay()
    {
        Game.start();
        Assert.False(Global.m_BannerAd.IsShown());
        Assert.False(Global.m_BannerAd2.IsShown());
        // The second banner shows while paused and hides again on resume.
        Game.run("tap pushResumeButton", "tap pushPauseButton");
        Assert.True(Global.m_BannerAd2.IsShown());
        Game.run("tap pushResumeButton");
        Assert.False(Global.m_BannerAd2.IsShown());

        // A closed interstitial is destroyed, made again and the top banner shown.
        InterstitialAd shown = Global.m_InterstitialAd;
        Assert.Contains("ad shown: YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID", Game.capture(GameControllerScript.showInterstitial));
        Assert.False(shown.IsLoaded());
        Assert.NotSame(shown, Global.m_InterstitialAd);
        Assert.True(Global.m_BannerAd2.IsShown());

        // Initializing the mobile ads SDK logs the app id that was passed.
        Assert.Contains("admob: initialized app-id", Game.capture(() => MobileAds.Initialize("app-id")));
    }
}
