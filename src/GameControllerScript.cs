/*
 * Runs the game's top-level flow as a state machine kept in Global. Start loads prefabs and
 * sprites, creates the AdMob banners and interstitials, reads saved progress, caches the UI panels
 * and finally enters MAIN_MENU. Every state change goes through setCurrentGameState, which hides
 * all panels and then sets Time.timeScale, one panel and both banners for the new state. Update
 * advances the timed states by real time since the last change, so they still progress while
 * timeScale is 0. While PLAYING, Update turns touch input into plane drags and, once m_Time passes
 * m_GoalTime, unlocks the next level, saves and starts the ad-and-pause sequence that ends at the
 * clear screen. Progress is written as strings with BinaryFormatter into files under
 * persistentDataPath, and PlayerPrefs values are the fallback when reading fails.
 */
using UnityEngine;
using System;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using GoogleMobileAds.Api;

/// <summary>
/// Attached to a scene object that also carries the AudioSource components used by playSound.
/// Nearly all the state it works on lives in static Global fields, and its public methods are
/// static, so other scripts call them without holding an instance.
/// </summary>
public class GameControllerScript : MonoBehaviour
{

    public static float m_LifeNumMax = 999;

    public static float m_PlayAreaWidth = 1.0f;

    //保存データは文字列のみなので、それ以外の型の復元は拒否する
    private sealed class StringOnlyBinder : SerializationBinder
    {
        /// <summary>
        /// Every type the formatter asks to resolve raises SerializationException here.
        /// loadGameData catches it like any other read failure and uses the PlayerPrefs value for
        /// that setting instead.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    //ゲーム実行最初に読まれる
    void Start()
    {
        Application.targetFrameRate = 60;
        // Physics steps follow the 60 fps target: fixedDeltaTime becomes 1/60 ≈ 0.0167 s and
        // maximumDeltaTime 10/60 ≈ 0.167 s, so one slow frame catches up at most about ten fixed
        // steps.
        Time.fixedDeltaTime = 1.0f / Application.targetFrameRate;
        Time.maximumDeltaTime = 10.0f / Application.targetFrameRate;
        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is non-zero.
        QualitySettings.vSyncCount = 0;

        //マルチタッチ入力可能設定
        Input.multiTouchEnabled = true;

        //プラットフォームによる挙動の差別化に使うフラグ
        //0の場合UnityEditor
        Global.m_UnityEditorFlag = 0;
        //1の場合Android
        Global.m_AndroidFlag = 1;

        //プレハブを読み込み
        Global.m_MissileBlockPrefab = (GameObject)Resources.Load("Prefabs/MissileBlock");
        // Paths are relative to a Resources folder. A missing asset leaves the Global field null
        // here rather than failing at load time.
        Global.m_HpGaugePrefab = (GameObject)Resources.Load("Prefabs/HpGauge");
        Global.m_ParticlePrefab = (GameObject)Resources.Load("Prefabs/ParticleBlock");
        Global.m_PlaneColliderStringPrefab = (GameObject)Resources.Load("Prefabs/PlaneColliderString");
        Global.m_PlanePrefab = (GameObject)Resources.Load("Prefabs/Plane");
        Global.m_GoalPrefab = (GameObject)Resources.Load("Prefabs/Goal");
        Global.m_BallPrefab = (GameObject)Resources.Load("Prefabs/Balls/Ball");
        Global.m_ItemPrefab = (GameObject)Resources.Load("Prefabs/Items/Item");
        Global.m_BlockWallByItemPrefab = (GameObject)Resources.Load("Prefabs/ItemEffect/BlockWallByItem");
        Global.m_ArrowBallPrefab = (GameObject)Resources.Load("Prefabs/Balls/ArrowBall");
        Global.m_JointBallPrefab = (GameObject)Resources.Load("Prefabs/Balls/JointBall");
        Global.m_ShrinkWallByItemPrefab = (GameObject)Resources.Load("Prefabs/ItemEffect/ShrinkWall");
        Global.m_RainbowBlockPrefab = (GameObject)Resources.Load("Prefabs/ItemEffect/RainbowBlock");
        Global.m_WallsPrefab = (GameObject)Resources.Load("Prefabs/Walls");

        //画像を読み込み
        //番号はスプライト登録順
        Global.m_MissileSpriteSquare[0] = Resources.Load<Sprite>("BlockSprites/block_blue");
        // Both sprite arrays use the same colour order for indexes 0–9, so one colour index picks
        // the matching square or ball sprite. Black, at index 10, exists only in the square set.
        Global.m_MissileSpriteSquare[1] = Resources.Load<Sprite>("BlockSprites/block_dark_gray");
        Global.m_MissileSpriteSquare[2] = Resources.Load<Sprite>("BlockSprites/block_gray");
        Global.m_MissileSpriteSquare[3] = Resources.Load<Sprite>("BlockSprites/block_green");
        Global.m_MissileSpriteSquare[4] = Resources.Load<Sprite>("BlockSprites/block_orange");
        Global.m_MissileSpriteSquare[5] = Resources.Load<Sprite>("BlockSprites/block_pink");
        Global.m_MissileSpriteSquare[6] = Resources.Load<Sprite>("BlockSprites/block_purple");
        Global.m_MissileSpriteSquare[7] = Resources.Load<Sprite>("BlockSprites/block_red");
        Global.m_MissileSpriteSquare[8] = Resources.Load<Sprite>("BlockSprites/block_white");
        Global.m_MissileSpriteSquare[9] = Resources.Load<Sprite>("BlockSprites/block_yellow");
        Global.m_MissileSpriteSquare[10] = Resources.Load<Sprite>("BlockSprites/block_black");

        Global.m_MissileSpriteBall[0] = Resources.Load<Sprite>("BlockSprites/ball_block_blue");
        Global.m_MissileSpriteBall[1] = Resources.Load<Sprite>("BlockSprites/ball_block_dark_gray");
        Global.m_MissileSpriteBall[2] = Resources.Load<Sprite>("BlockSprites/ball_block_gray");
        Global.m_MissileSpriteBall[3] = Resources.Load<Sprite>("BlockSprites/ball_block_green");
        Global.m_MissileSpriteBall[4] = Resources.Load<Sprite>("BlockSprites/ball_block_orange");
        Global.m_MissileSpriteBall[5] = Resources.Load<Sprite>("BlockSprites/ball_block_pink");
        Global.m_MissileSpriteBall[6] = Resources.Load<Sprite>("BlockSprites/ball_block_purple");
        Global.m_MissileSpriteBall[7] = Resources.Load<Sprite>("BlockSprites/ball_block_red");
        Global.m_MissileSpriteBall[8] = Resources.Load<Sprite>("BlockSprites/ball_block_white");
        Global.m_MissileSpriteBall[9] = Resources.Load<Sprite>("BlockSprites/ball_block_yellow");

        // The four ad objects must exist before the load requests further down and before
        // setCurrentGameState, because its hide and show calls dereference both banners.
        newBannerAd();
        newBannerAd2();
        newInterstitialAd();
        newRewardInterstitialAd();

        //よく使う画面横幅と縦幅を算出して格納しておく
        Global.m_ScreenWidth = Screen.width * Camera.main.orthographicSize / (Screen.height / 2);
        Global.m_ScreenHeight = Screen.height * Camera.main.orthographicSize / (Screen.height / 2);

        // Runs before the first setCurrentGameState, so the saved level, sound flag, unlock limit
        // and clear flags are already in Global when the first screen appears.
        loadGameData();

        GameObject commonObjects = GameObject.Find("CommonObjects");
        commonObjects.transform.Find("1").gameObject.SetActive(true);

        GameObject canvas = GameObject.Find("Canvas");
        // Each panel is stored in Global and left active for now. The closing
        // setCurrentGameState(MAIN_MENU) hides all of them through hideAllPanelsInPlayScene and
        // shows only the main menu. Every name must match a child of Canvas exactly, or
        // .gameObject is called on a null result and throws.
        Global.m_MainMenuPanel = canvas.transform.Find("--MainMenuPanel--").gameObject;
        Global.m_MainMenuPanel.SetActive(true);
        Global.m_SelectLevelPanel = canvas.transform.Find("--SelectLevelPanel--").gameObject;
        Global.m_SelectLevelPanel.SetActive(true);
        Global.m_PauseMenuPanel = canvas.transform.Find("--PauseMenuPanel--").gameObject;
        Global.m_PauseMenuPanel.SetActive(true);
        Global.m_ButtonPanel = canvas.transform.Find("--ButtonPanel--").gameObject;
        Global.m_ButtonPanel.SetActive(true);
        Global.m_GameClearPanel = canvas.transform.Find("--GameClearPanel--").gameObject;
        Global.m_GameClearPanel.SetActive(true);
        Global.m_GameOverPanel = canvas.transform.Find("--GameOverPanel--").gameObject;
        Global.m_GameOverPanel.SetActive(true);
        Global.m_LoadingPanel = canvas.transform.Find("--LoadingPanel--").gameObject;
        Global.m_LoadingPanel.SetActive(true);
        Global.m_StartConfirmPanel = canvas.transform.Find("--StartConfirmPanel--").gameObject;
        Global.m_StartConfirmPanel.SetActive(true);
        Global.m_WaitingPanel = canvas.transform.Find("--WaitingPanel--").gameObject;
        Global.m_WaitingPanel.SetActive(true);
        Global.m_AdShowPanel = canvas.transform.Find("--AdShowPanel--").gameObject;
        Global.m_AdShowPanel.SetActive(true);
        Global.m_AfterRewardedVideoPanel = canvas.transform.Find("--AfterRewardedVideoPanel--").gameObject;
        Global.m_AfterRewardedVideoPanel.SetActive(true);
        Global.m_AdBackGroundPanel = canvas.transform.Find("--AdBackGroundPanel--").gameObject;
        Global.m_AdBackGroundPanel.SetActive(true);

        //オーディオソースを複数格納できるオーディオコンポーネントを取得
        Global.m_AudioSource = gameObject.GetComponents<AudioSource>();

        //プールするブロック数を上限数だけあらかじめ生成して非表示設定にしておく
        MissileBlockScript.instantiateAllMissileBlocks();

        // Particle objects are created up front by ParticleScript in the same way as the missile
        // blocks above.
        ParticleScript.instantiateAllParticles();

        // Loads are requested only after the ad objects exist. The banners stay hidden even after
        // loading, because newBannerAd and newBannerAd2 hid them, until some state calls a show
        // method.
        requestAd();
        requestAd2();
        requestInterstitialAd();
        requestRewardInterstitialAd();

        // The ad timer, touch state and last-played level are reset before entering MAIN_MENU,
        // which also sets timeScale to 0.
        Global.m_InterstitialShowFlag = 0;
        Global.m_TimeCountForInterstitialShow = 0.0f;
        //ゲーム画面を選択開始時のレベル番号を初期化
        Global.m_LastPlayedLevelNum = 0;
        Global.m_TouchingStatus = 0;
        setCurrentGameState(Constants.GameState.MAIN_MENU);
    }

    //アプリケーション起動時に最初に呼ばれるメソッド
    void Awake()
    {
    }

    // 時間管理は固定fpsに合わせて処理、物理演算以外はUpdate内
    void FixedUpdate()
    {
        //ゲーム経過時間を管理
        Global.m_Time += Time.fixedDeltaTime;
        //ゲームプレイ中は経過時間が1時間まで増え続ける
        if (Global.m_CurrentGameState == Constants.GameState.PLAYING)
        {
            // Fixed steps do not run while Time.timeScale is 0, so m_Time stops in every state
            // that sets 0. The test runs before the addition, so the counter can end at most one
            // step past 3600 s. It grows only in PLAYING, so time in menus and pauses never counts
            // toward the 45 s checked by checkInterstitialShow.
            if (Global.m_TimeCountForInterstitialShow < 3600.00f)
            {
                Global.m_TimeCountForInterstitialShow += Time.fixedDeltaTime;
            }
        }
    }

    //FixedUpdateとは異なる固定fpsの可能性あり、基本はフレーム落ちない想定
    void Update()
    {
        // m_TouchingStatus goes from 0 (not pressed) to 1 (pressed, not yet moved) to 2 (dragging
        // the plane). A release seen during PLAYING sets it back to 0 and turns plane rotation
        // off.
        switch (Global.m_CurrentGameState)
        {
            case Constants.GameState.PLAYING:
                //ゲームプレイ中
                Vector3 playerPos = Camera.main.WorldToScreenPoint(this.transform.position);
                // The object's own screen depth is given to the mouse position, so
                // ScreenToWorldPoint returns the world point under the finger at that depth. Only
                // its x and y are used after that.
                Vector3 playerMousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, playerPos.z);
                Vector3 playerMouseWorldPos = Camera.main.ScreenToWorldPoint(playerMousePos);
                playerMouseWorldPos.z = this.transform.position.z;
                Vector3 playerNewPos = this.transform.position;
                playerNewPos.x = playerMouseWorldPos.x;
                playerNewPos.y = playerMouseWorldPos.y;
                if (Input.GetMouseButtonDown(0))
                {
                    // A fresh press records the start point from which the 0.1 threshold below is
                    // measured.
                    Global.m_TouchingStatus = 1;
                    Global.m_CountForTouchingStatus = 0;
                    Global.m_FirstTouchPosX = playerNewPos.x;
                    Global.m_FirstTouchPosY = playerNewPos.y;
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    Global.m_PlaneRotationEnable = 0;
                    Global.m_TouchingStatus = 0;
                }
                else if (Input.GetMouseButton(0))
                {
                    if (Global.m_TouchingStatus == 0)
                    {
                        // A button found held in state 0, for example one pressed before PLAYING
                        // began, moves to state 1 without recording a new start point. The
                        // threshold is then measured from whatever m_FirstTouchPos already holds.
                        Global.m_TouchingStatus = 1;
                    }
                    else if (Global.m_TouchingStatus == 1)
                    {
                        //画面の一定距離以上移動したときに板移動状態から板移動＋回転状態に遷移
                        if (Math.Abs(playerNewPos.x - Global.m_FirstTouchPosX) > 0.1f
                        || Math.Abs(playerNewPos.y - Global.m_FirstTouchPosY) > 0.1f)
                        {
                            // Moving more than 0.1 world units on either axis, for example from x
                            // = 1.00 to 1.15, starts the drag. Both last-touch pairs begin at this
                            // point, so the first drag frame moves the plane only by the motion
                            // made after the threshold.
                            Global.m_LastTouchPosX = playerNewPos.x;
                            Global.m_LastTouchPosY = playerNewPos.y;
                            Global.m_LastTouchPosXforPlaneRotation = playerNewPos.x;
                            Global.m_LastTouchPosYforPlaneRotation = playerNewPos.y;
                            //板回転可能。
                            Global.m_PlaneRotationEnable = 1;
                            Global.m_TouchingStatus = 2;
                        }
                    }
                    else if (Global.m_TouchingStatus == 2)
                    {
                        //移動中
                        float dx = playerNewPos.x - Global.m_LastTouchPosX;
                        // dx and dy are the finger's world movement since the previous frame,
                        // scaled by 1.5. A 0.2 move to the right shifts the plane 0.3 to the
                        // right.
                        float dy = playerNewPos.y - Global.m_LastTouchPosY;
                        float rate = 1.5f;
                        Vector3 newPos = Global.m_Plane.transform.position + new Vector3(rate * dx, rate * dy, 0);
                        // checkAndCorrectPos may change newPos through ref before it is used.
                        // setPlaneColliderStringPos receives both the new and the current
                        // position, so it must run before the transform is overwritten.
                        PlaneScript.checkAndCorrectPos(ref newPos);
                        PlaneScript.setPlaneColliderStringPos(newPos, Global.m_Plane.transform.position);
                        Global.m_Plane.transform.position = newPos;
                        // The finger's own position is stored, not the plane's, so the next delta
                        // is measured from finger to finger.
                        Global.m_LastTouchPosX = playerNewPos.x;
                        Global.m_LastTouchPosY = playerNewPos.y;
                    }
                }
                break;
        }

        switch (Global.m_CurrentGameState)
        {
            case Constants.GameState.PLAYING:
                //一定時間経過でgame clear
                if (Global.m_GoalTime - Global.m_Time < 0)
                {
                    // The next level is unlocked only if it exists (47 is the last) and is not
                    // below the current limit. Clearing level 5 with limit 5 sets the limit to 6.
                    // Clearing level 2 with limit 6 leaves it, since 3 < 6. Clearing level 47
                    // changes nothing, since 48 > 47.
                    if (Global.m_LevelNum + 1 <= 47 && Global.m_LevelNum + 1 >= Global.m_CouldPlayLevelNumMax)
                    {
                        Global.m_CouldPlayLevelNumMax = Global.m_LevelNum + 1;
                    }
                    // The clear flag and the unlock limit are written to file right away, before
                    // the state changes.
                    Global.m_ClearFlag[Global.m_LevelNum] = 1;
                    saveGameData();
                    setCurrentGameState(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR);
                    return;
                }
                break;
            // TOUCH_WAIT lasts a single frame. It is entered with timeScale 0, and the next Update
            // switches to PLAYING, which sets timeScale back to 1.
            case Constants.GameState.TOUCH_WAIT:
                //タッチ待ちからすぐにプレイ中状態に遷移
                setCurrentGameState(Constants.GameState.PLAYING);
                break;
            case Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR:
                // This wait uses real time, so it passes even though this state sets timeScale to
                // 0. After 1 s, checkInterstitialShow decides from the play-time counter and
                // stores its answer in m_InterstitialShowFlag for the following states. The flag
                // stays 1 even if showInterstitial finds no loaded ad. The counter is reset in
                // both cases.
                if (getElapsedTimeFromsStateChanged() > 1.0f)
                {
                    if (checkInterstitialShow() == 1)
                    {
                        showInterstitial();
                    }
                    Global.m_TimeCountForInterstitialShow = 0.0f;
                    setCurrentGameState(Constants.GameState.PAUSE_BEFORE_GAME_CLEAR);
                    break;
                }
                break;
            case Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER:
                // The game-over path shows no interstitial; it clears the flag after 1 s. If the
                // flag is still 0 two seconds later, PAUSE_BEFORE_GAME_OVER picks AD_SHOW.
                if (getElapsedTimeFromsStateChanged() > 1.0f)
                {
                    Global.m_InterstitialShowFlag = 0;
                    setCurrentGameState(Constants.GameState.PAUSE_BEFORE_GAME_OVER);
                    break;
                }
                break;
            case Constants.GameState.PAUSE_BEFORE_GAME_CLEAR:
                // After 2 s, a round that triggered an interstitial goes straight to the clear
                // screen. Otherwise AD_SHOW first shows the ad panel with the center banner.
                if (getElapsedTimeFromsStateChanged() > 2.0f)
                {
                    if (Global.m_InterstitialShowFlag == 1)
                    {
                        setCurrentGameState(Constants.GameState.GAME_CLEAR);
                    }
                    else
                    {
                        setCurrentGameState(Constants.GameState.AD_SHOW);
                    }
                }
                break;
            case Constants.GameState.PAUSE_BEFORE_GAME_OVER:
                // Same 2 s wait and the same branch as the clear path, ending at GAME_OVER
                // instead.
                if (getElapsedTimeFromsStateChanged() > 2.0f)
                {
                    if (Global.m_InterstitialShowFlag == 1)
                    {
                        setCurrentGameState(Constants.GameState.GAME_OVER);
                    }
                    else
                    {
                        setCurrentGameState(Constants.GameState.AD_SHOW);
                    }
                }
                break;
            case Constants.GameState.LOADING:
                //LOADING中の処理
                break;
            case Constants.GameState.WAITING:
                //WAITING中の処理,状態遷移したと判定してから5秒でタッチ待ちに遷移
                if (getElapsedTimeFromsStateChanged() > 5.0f)
                {
                    setCurrentGameState(Constants.GameState.TOUCH_WAIT);
                }
                break;
            case Constants.GameState.AD_SHOW:
                //広告表示中の処理
                break;
            case Constants.GameState.AFTER_REWARDED_VIDEO://動画報酬獲得後の処理
                break;
            case Constants.GameState.SELECT_LEVEL://レベル選択画面の処理
                break;
        }
    }

    [RuntimeInitializeOnLoadMethod]
    static void startUp()
    {
    }

    public static void checkItemInBlock()
    {
    }

    public static void playSound(int _soundIndex)
    {
        // Plays only when the sound setting is 1. The index selects one of the AudioSource
        // components collected in Start, in their order on the object. Indexes above 9 are
        // ignored.
        if (Global.m_SoundFlag == 1)
            if (_soundIndex <= 9)
            {
                Global.m_AudioSource[_soundIndex].Play();
            }
    }

    /// <summary>
    /// Records the previous state and the real-time moment of the change, which
    /// getElapsedTimeFromsStateChanged measures from. It then hides all twelve panels, so each case
    /// only turns on its own. All panels and both banners must have been assigned in Start before
    /// the first call.
    /// </summary>
    public static void setCurrentGameState(Constants.GameState _gameState)
    {
        Global.m_LastGameState = Global.m_CurrentGameState;
        Global.m_CurrentGameState = _gameState;
        Global.m_LastStateChangedTime = Time.realtimeSinceStartup;
        hideAllPanelsInPlayScene();
        // Each case sets timeScale (0 stops physics and FixedUpdate, 1 runs them), its panel and
        // the banners. m_BannerAd is the centered medium rectangle and m_BannerAd2 the top smart
        // banner. A state with no case keeps the previous timeScale and banners, with every panel
        // hidden.
        switch (_gameState)
        {
            case Constants.GameState.PLAYING:
                Time.timeScale = 1.0f;
                Global.m_ButtonPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.PAUSE:
                Time.timeScale = 0.0f;
                Global.m_PauseMenuPanel.SetActive(true);
                hideBannerAd();
                showBannerAd2();
                break;
            case Constants.GameState.TOUCH_WAIT:
                Time.timeScale = 0.0f;
                Global.m_ButtonPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.GAME_CLEAR:
                Time.timeScale = 0.0f;
                Global.m_GameClearPanel.SetActive(true);
                // Level 47 is the last one, so its clear screen hides the next-level button.
                if (Global.m_LevelNum == 47)
                {
                    Global.m_GameClearPanel.GetComponent<GameClearPanelScript>().m_NextLevelButton.SetActive(false);
                }
                else
                {
                    Global.m_GameClearPanel.GetComponent<GameClearPanelScript>().m_NextLevelButton.SetActive(true);
                }
                hideBannerAd();
                // After an interstitial the top banner stays hidden; otherwise the clear screen
                // shows it.
                if (Global.m_InterstitialShowFlag == 1)
                {
                    hideBannerAd2();
                }
                else
                {
                    showBannerAd2();
                }
                break;
            case Constants.GameState.PAUSE_BEFORE_GAME_CLEAR:
                Time.timeScale = 0.0f;
                Global.m_AdBackGroundPanel.SetActive(true);
                // The center banner is shown over the dark background panel only when no
                // interstitial was triggered. The top banner is always hidden here.
                if (Global.m_InterstitialShowFlag == 1)
                {
                    hideBannerAd();
                }
                else
                {
                    showBannerAd();
                }
                hideBannerAd2();
                break;
            case Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR:
                Time.timeScale = 0.0f;
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.GAME_OVER:
                Time.timeScale = 0.0f;
                Global.m_GameOverPanel.SetActive(true);
                Global.m_GameOverPanel.GetComponent<GameOverPanelScript>().setButtons();
                hideBannerAd();

                if (Global.m_InterstitialShowFlag == 1)
                {
                    hideBannerAd2();
                }
                else
                {
                    showBannerAd2();
                }
                break;
            case Constants.GameState.PAUSE_BEFORE_GAME_OVER:
                // Unlike the clear path, both game-over waiting states keep timeScale at 1, so the
                // scene keeps simulating until GAME_OVER sets it to 0.
                Time.timeScale = 1.0f;
                Global.m_AdBackGroundPanel.SetActive(true);
                if (Global.m_InterstitialShowFlag == 1)
                {
                    hideBannerAd();
                }
                else
                {
                    showBannerAd();
                }
                hideBannerAd2();
                break;
            case Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER:
                Time.timeScale = 1.0f;
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.LOADING:
                Time.timeScale = 0.0f;
                Global.m_LoadingPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.WAITING:
                Time.timeScale = 1.0f;
                Global.m_WaitingPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.START_CONFIRM:
                Time.timeScale = 0.0f;
                Global.m_StartConfirmPanel.SetActive(true);
                // START_CONFIRM leaves m_BannerAd as it was; every other case sets both banners.
                hideBannerAd2();
                break;
            case Constants.GameState.AD_SHOW:
                Time.timeScale = 0.0f;
                Global.m_AdShowPanel.SetActive(true);
                Global.m_AdBackGroundPanel.SetActive(true);
                showBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.AFTER_REWARDED_VIDEO:
                Time.timeScale = 0.0f;
                Global.m_AfterRewardedVideoPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.SELECT_LEVEL:
                Time.timeScale = 1.0f;
                Global.m_SelectLevelPanel.SetActive(true);
                Global.m_SelectLevelPanel.GetComponent<SelectLevelPanelScript>().refreshTexts();
                hideBannerAd();
                hideBannerAd2();
                break;
            case Constants.GameState.MAIN_MENU:
                Time.timeScale = 0.0f;
                Global.m_MainMenuPanel.SetActive(true);
                hideBannerAd();
                hideBannerAd2();
                break;
        }
    }

    /// <summary>
    /// realtimeSinceStartup ignores timeScale, so waits measured in frozen states still pass. A
    /// change at 12.0 s read at 13.5 s gives 1.5.
    /// </summary>
    public static float getElapsedTimeFromsStateChanged()
    {
        return Time.realtimeSinceStartup - Global.m_LastStateChangedTime;
    }

    void OnApplicationPause(bool isPause)
    {
        // Unity calls this with true when the app goes to the background. Only PLAYING and
        // TOUCH_WAIT are moved to PAUSE; other states stay as they are, and nothing happens on
        // resume.
        if (isPause)
        {
            if ((Global.m_CurrentGameState == Constants.GameState.PLAYING)
                || (Global.m_CurrentGameState == Constants.GameState.TOUCH_WAIT))
            {
                setCurrentGameState(Constants.GameState.PAUSE);
            }
        }
    }

    public static void hideAllPanelsInPlayScene()
    {
        // Turns off every cached panel. Each reference must be non-null, which is why Start
        // assigns them all before its first state change.
        Global.m_MainMenuPanel.SetActive(false);
        Global.m_SelectLevelPanel.SetActive(false);
        Global.m_PauseMenuPanel.SetActive(false);
        Global.m_ButtonPanel.SetActive(false);
        Global.m_GameClearPanel.SetActive(false);
        Global.m_GameOverPanel.SetActive(false);
        Global.m_LoadingPanel.SetActive(false);
        Global.m_StartConfirmPanel.SetActive(false);
        Global.m_WaitingPanel.SetActive(false);
        Global.m_AdShowPanel.SetActive(false);
        Global.m_AfterRewardedVideoPanel.SetActive(false);
        Global.m_AdBackGroundPanel.SetActive(false);
    }

    /// <summary>
    /// _mode 0 starts a real play: it stores and saves the level number, sets a 30 s goal, resets
    /// the clock and builds a new plane. _mode 1 loads the level layout without a plane or a timer
    /// reset. Any other mode only resets the pools and removes the old layout. Levels outside 0–47
    /// fall back to 0, so 48 becomes 0.
    /// </summary>
    public static void loadLevel(int _levelNum, int _mode)
    {
        // Frees assets that are no longer referenced before the next level's prefab is loaded.
        Resources.UnloadUnusedAssets();
        if (_levelNum < 0 || _levelNum > 47)
        {
            _levelNum = 0;
        }
        if (_mode == 0)
        {
            Global.m_LevelNum = _levelNum;
            //レベル番号をファイル（外部ストレージ）に保存
            saveLevelNum();

            Global.m_GoalTime = 30.0f;
            Global.m_Time = 0.0f;
        }
        // Touch state is cleared so a drag does not carry over into the reloaded level.
        Global.m_TouchingStatus = 0;
        ParticleScript.resetParticles();
        MissileBlockScript.resetMissiles();

        //ノーマルレベル用処理
        if (Global.m_LevelDataObject != null)
        {
            // Destroying the layout also removes everything parented to it, including the plane
            // and collider string attached below.
            Destroy(Global.m_LevelDataObject);
        }

        //2は選択レベルプレビュー時
        if ((_mode == 0) || (_mode == 1))
        {
            // m_LevelJyunban maps the level number to a prefab number, which D3 pads to three
            // digits: an entry of 7 loads "Prefabs/LevelData/LevelData007". If no prefab exists at
            // that path, nothing is built.
            string str = string.Format("Prefabs/LevelData/LevelData{0:D3}", Constants.m_LevelJyunban[_levelNum]);
            GameObject prefab = (GameObject)Resources.Load(str);
            if (prefab != null)
            {
                Global.m_LevelDataObject = Instantiate(prefab);
                GameObject planeInScene =
                    GameObject.Find("Plane");//プレハブデータ内にPlaneのデータがあるのでステージPrefabの位置情報を読み込む用
                planeInScene.SetActive(false);
                if(_mode == 0){
                if (planeInScene != null)
                {
                    // The playable plane is a new copy of m_PlanePrefab, placed where the level's
                    // marker plane was and parented to the layout, so the next loadLevel's Destroy
                    // removes it too. The collider string is created at the same position and
                    // reparented the same way.
                    Global.m_Plane = Instantiate(Global.m_PlanePrefab, Global.m_LevelDataObject.transform);
                    Global.m_Plane.transform.position = planeInScene.transform.position;
                    Global.m_PlaneColliderString = PlaneScript.addPlaneColliderString(Global.m_Plane.transform.position);
                    Global.m_PlaneColliderString.transform.SetParent(Global.m_LevelDataObject.transform);
                }
                }
            }
        }
        //インタースティシャル広告は初期設定で表示不可に
        Global.m_InterstitialShowFlag = 0;
        //ゲームシーン選択開始時レベルとこの時のレベルが異なる場合広告表示用時間をクリア
        if (Global.m_LastPlayedLevelNum != _levelNum)
        {
            // Because the counter resets only when the level changes, retries of the same level
            // keep adding play time toward the 45 s interstitial threshold, while switching levels
            // starts the count again.
            Global.m_TimeCountForInterstitialShow = 0.0f;
        }
        //ゲームシーン選択開始時レベルとしてこの時のレベルを格納
        Global.m_LastPlayedLevelNum = _levelNum;
    }

    public static void setDefault()
    {
    }

    public static void saveSoundFlag()
    {
        // Overwrites the file with the flag as a decimal string, so 1 is stored as "1".
        // loadGameData reads it back with int.Parse.
        string path = Application.persistentDataPath + "/" + Global.m_SoundFlagFileName;
        string value = string.Format("{0}", Global.m_SoundFlag);
        FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, value);
        file.Close();
    }

    public static void saveLevelNum()
    {
        // Same format as saveSoundFlag, for the current level number. loadLevel calls it in mode
        // 0.
        string path = Application.persistentDataPath + "/" + Global.m_LevelNumFileName;
        string value = string.Format("{0}", Global.m_LevelNum);
        FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, value);
        file.Close();
    }

    public static void saveGameData()
    {
        //遊べるレベルの最大値を保存
        string path = Application.persistentDataPath + "/" + Global.m_CouldPlayLevelNumMaxFileName;
        // Writes two files: first the unlock limit as a string, then all clear flags as one
        // comma-separated string.
        string value = string.Format("{0}", Global.m_CouldPlayLevelNumMax);
        FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, value);
        file.Close();

        string s = string.Empty;
        // Indexes 0–98 are each followed by a comma, and index 99 is appended last. The result,
        // such as "1,1,0,...,0", holds 100 values, so m_ClearFlag needs at least 100 entries.
        for (int i = 0; i < 99; i++)
        {
            s += Global.m_ClearFlag[i];
            s += ",";
        }
        s += Global.m_ClearFlag[99];

        string path2 = Application.persistentDataPath + "/" + Global.m_ClearFlagFileName;
        FileStream file2 = new FileStream(path2, FileMode.Create, FileAccess.Write);
        BinaryFormatter bf2 = new BinaryFormatter();
        bf2.Serialize(file2, s);
        file2.Close();
    }

    public static void loadGameData()
    {
        // Four values are restored, each from its own file. A failure for one file (missing,
        // unreadable, a type the binder rejects, a null from the as cast, or text that is not a
        // number) falls back to that value's PlayerPrefs entry or default and does not affect the
        // other three. The defaults are level 0, sound on (1), unlock limit 0 and all clear flags
        // 0.
        string path = Application.persistentDataPath + "/" + Global.m_LevelNumFileName;
        try
        {
            //ファイル（外部ストレージ）を開く
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                String saveData = bf.Deserialize(file) as String;
                // No range check is done here; loadLevel later maps an out-of-range level to 0.
                Global.m_LevelNum = int.Parse(saveData);
            }
        }
        catch (Exception)
        {
            //ファイル（外部ストレージ）が開けない・読めない場合は
            //PlayerPrefs系で内部ストレージ（アプリだけが使える）の値を使う
            Global.m_LevelNum = PlayerPrefs.GetInt(Global.m_LevelNumKeyString, 0);
        }
        //背景音演奏ON/OFFを読み込む
        string path2 = Application.persistentDataPath + "/" + Global.m_SoundFlagFileName;
        try
        {
            //ファイル（外部ストレージ）を開く
            using (FileStream file = new FileStream(path2, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                String saveData = bf.Deserialize(file) as String;
                Global.m_SoundFlag = int.Parse(saveData);
            }
        }
        catch (Exception)
        {
            // A missing entry defaults to 1, so sound starts on.
            Global.m_SoundFlag = PlayerPrefs.GetInt(Global.m_SoundFlagKeyString, 1);
        }

        //遊べるレベルの最大値を読み込む
        string path3 = Application.persistentDataPath + "/" + Global.m_CouldPlayLevelNumMaxFileName;
        try
        {
            //ファイル（外部ストレージ）を開く
            using (FileStream file = new FileStream(path3, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                String saveData = bf.Deserialize(file) as String;
                Global.m_CouldPlayLevelNumMax = int.Parse(saveData);
            }
        }
        catch (Exception)
        {
            Global.m_CouldPlayLevelNumMax = PlayerPrefs.GetInt(Global.m_CouldPlayLevelNumMaxKeyString, 0);

        }

        //各レベルのクリアフラグを読み込む
        string path4 = Application.persistentDataPath + "/" + Global.m_ClearFlagFileName;
        try
        {
            //ファイル（外部ストレージ）を開く
            using (FileStream file = new FileStream(path4, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                String saveData = bf.Deserialize(file) as String;
                //文字分割
                // If fewer than 100 parts are found, indexing throws, and the whole flag array is then
                // refilled from the fallback.
                string[] stringParts = saveData.Split(',');
                for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
                {
                    int num = int.Parse(stringParts[i]);
                    // Only 0 and 1 are kept. Any other number, such as 2 or -1, is stored as not
                    // cleared.
                    if (num == 0 || num == 1)
                    {
                        Global.m_ClearFlag[i] = num;
                    }
                    else
                    {
                        Global.m_ClearFlag[i] = 0;
                    }
                }
            }
        }
        catch (Exception)
        {
            // The default is 100 zeros in the comma format that saveGameData writes, so the loop
            // below parses it exactly like a stored value.
            string defaultFlags = string.Empty;
            for (int i = 0; i < 99; i++)
            {
                defaultFlags += "0,";
            }
            defaultFlags += "0";
            string savedFlags = PlayerPrefs.GetString(Global.m_ClearFlagKeyString, defaultFlags);
            //文字分割
            string[] stringParts = savedFlags.Split(',');
            for (int i = 0; i < Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU; i++)
            {
                int num = int.Parse(stringParts[i]);
                if (num == 0 || num == 1)
                {
                    Global.m_ClearFlag[i] = num;
                }
                else
                {
                    Global.m_ClearFlag[i] = 0;
                }
            }
        }
    }

    public static void newBannerAd()
    {
        //AdMobで発行された広告ユニットID
        string adUnitId;
        // m_AndroidFlag is set to 1 in Start, so this branch supplies the unit ID.
        if (Global.m_AndroidFlag == 1)
        {
            //android
            adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
        }
        else
        {
            //iPhone
            adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
        }

        // アドサイズは求めるサイズで
        Global.m_BannerAd = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.Center);

        // Hidden immediately after creation, so the banner appears only when a state calls
        // showBannerAd.
        Global.m_BannerAd.Hide();
        //イベントハンドリング
        // Called when an ad request has successfully loaded.
        Global.m_BannerAd.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        Global.m_BannerAd.OnAdFailedToLoad += HandleAdFailedToLoad;
    }

    public static void requestAd()
    {
        Debug.Log("admob: request banner ad");
        // A default request with no extra settings. The outcome arrives through HandleAdLoaded or
        // HandleAdFailedToLoad, and both only log.
        AdRequest request = new AdRequest.Builder().Build();
        //広告ロード
        Global.m_BannerAd.LoadAd(request);
    }

    //広告表示イベント
    public static void showBannerAd()
    {
        Global.m_BannerAd.Show();
    }

    //広告解除イベント
    public static void hideBannerAd()
    {
        Global.m_BannerAd.Hide();
    }

    //いろんなイベントハンドリング
    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: received banner ad");
    }

    public static void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("admob: failed to receive ad: " + args.Message);
    }
    public static void newBannerAd2()
    {
        //AdMobで発行された広告ユニットID
        string adUnitId;
        if (Global.m_AndroidFlag == 1)
        {
            //android
            adUnitId = "YOUR_ANDROID_BANNER2_AD_UNIT_ID";
        }
        else
        {
            //iPhone
            adUnitId = "YOUR_IOS_BANNER2_AD_UNIT_ID";
        }

        //求めるサイズで
        Global.m_BannerAd2 = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Same setup as the first banner, but for the top smart banner that setCurrentGameState
        // toggles with showBannerAd2 and hideBannerAd2.
        Global.m_BannerAd2.Hide();
        //イベントハンドリング
        // Called when an ad request has successfully loaded.
        Global.m_BannerAd2.OnAdLoaded += HandleAd2Loaded;
        // Called when an ad request failed to load.
        Global.m_BannerAd2.OnAdFailedToLoad += HandleAd2FailedToLoad;
    }

    public static void requestAd2()
    {
        Debug.Log("admob: request banner ad2");
        AdRequest request = new AdRequest.Builder().Build();
        //広告ロード
        Global.m_BannerAd2.LoadAd(request);
    }

    //広告表示イベント
    public static void showBannerAd2()
    {
        Global.m_BannerAd2.Show();
    }

    //広告解除イベント
    public static void hideBannerAd2()
    {
        Global.m_BannerAd2.Hide();
    }

    //いろんなイベントハンドリング
    public static void HandleAd2Loaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: received banner ad2");
    }
    public static void HandleAd2FailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("admob: failed to receive ad2");
    }
    //インタースティシャル（全画面）広告作成
    public static void newInterstitialAd()
    {

        //AdMobで発行された広告ユニットID
        string adUnitId;
        if (Global.m_AndroidFlag == 1)
        {
            //android
            adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
        }
        else
        {
            //iPhone
            adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
        }

        // Handlers attached here belong to this object only, so each recreated interstitial gets
        // its own set.
        Global.m_InterstitialAd = new InterstitialAd(adUnitId);
        // Called when the ad is closed.
        Global.m_InterstitialAd.OnAdClosed += HandleInterstitialClosed;
        Global.m_InterstitialAd.OnAdLoaded += HandleInterstitialLoaded;
        Global.m_InterstitialAd.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
    }

    //インタースティシャル（全画面）広告のロード開始
    public static void requestInterstitialAd()
    {
        // A new request is skipped while an ad is already loaded, so repeated calls do not reload
        // it.
        if (!Global.m_InterstitialAd.IsLoaded())
        {
            Debug.Log("admob: request interstitial ad");
            AdRequest request = new AdRequest.Builder().Build();
            //広告ロード
            Global.m_InterstitialAd.LoadAd(request);
        }
        else
        {
            Debug.Log("admob: interstitial ad is already loaded");
        }
    }

    //インタースティシャル（全画面）広告表示
    public static void showInterstitial()
    {
        // If loading has not finished, nothing is shown and the call only logs.
        // m_InterstitialShowFlag is not changed by that.
        if (Global.m_InterstitialAd.IsLoaded())
        {
            Global.m_InterstitialAd.Show();
        }
        else
        {
            Debug.Log("admob: Interstitial is not ready yet.");
        }
    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: received interstitial ad");
    }
    public static void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("admob: failed to receive interstitial ad: " + args.Message);
    }
    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: closed interstitial ad");
        //1回表示すればOKなので閉じたとき広告を破棄して作り直す
        Global.m_InterstitialAd.Destroy();
        newInterstitialAd();
        showBannerAd2();
    }

    //動画報酬付き動画広告作成
    public static void newRewardInterstitialAd()
    {

        //AdMobで発行された広告ユニットID
        string adUnitId;
        if (Global.m_AndroidFlag == 1)
        {
            //android
            adUnitId = "YOUR_ANDROID_REWARD_INTERSTITIAL_AD_UNIT_ID";
        }
        else
        {
            //iPhone
            adUnitId = "YOUR_IOS_REWARD_INTERSTITIAL_AD_UNIT_ID";
        }

        // The reward ad uses the same InterstitialAd type as the plain interstitial, with its own
        // unit ID and handlers.
        Global.m_RewardInterstitialAd = new InterstitialAd(adUnitId);
        // Called when the ad is closed.
        Global.m_RewardInterstitialAd.OnAdClosed += HandleRewardInterstitialClosed;
        Global.m_RewardInterstitialAd.OnAdLoaded += HandleRewardInterstitialLoaded;
        Global.m_RewardInterstitialAd.OnAdFailedToLoad += HandleRewardInterstitialFailedToLoad;
    }

    //動画報酬付き動画広告のロード開始
    public static void requestRewardInterstitialAd()
    {
        // Like requestInterstitialAd, a new request is skipped while the reward ad is already
        // loaded.
        if (!Global.m_RewardInterstitialAd.IsLoaded())
        {
            Debug.Log("admob: request reward interstitial ad");
            AdRequest request = new AdRequest.Builder().Build();
            //広告ロード
            Global.m_RewardInterstitialAd.LoadAd(request);
        }
        else
        {
            Debug.Log("admob: reward interstitial ad is already loaded");
        }
    }

    //動画報酬付き動画広告表示
    public static void showRewardInterstitial()
    {
        // Shown only if loaded; otherwise the call only logs.
        if (Global.m_RewardInterstitialAd.IsLoaded())
        {
            Global.m_RewardInterstitialAd.Show();
        }
        else
        {
            Debug.Log("admob: reward Interstitial is not ready yet.");
        }
    }

    public static void HandleRewardInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: received reward interstitial ad");
    }
    public static void HandleRewardInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("admob: failed to receive reward interstitial ad: " + args.Message);
    }
    public static void HandleRewardInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("admob: closed reward interstitial ad");
        //1回表示すればOKなので閉じたとき広告を破棄して作り直す
        Global.m_RewardInterstitialAd.Destroy();
        newRewardInterstitialAd();
        showBannerAd2();
    }



    public static int checkInterstitialShow()
    {
        // Play time must be strictly more than 45 s: 45.0 gives 0 and 45.02 gives 1. Every call
        // overwrites m_InterstitialShowFlag, which the later pause and result states read to
        // choose their screen and banners.
        if (Global.m_TimeCountForInterstitialShow > 45.0f)
        {
            Global.m_InterstitialShowFlag = 1;
            return 1;
        }
        Global.m_InterstitialShowFlag = 0;
        return 0;
    }
}
