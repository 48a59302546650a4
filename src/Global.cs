/*
 * Holds game-wide state as static members that other scripts read and assign: touch positions,
 * screen and play-area sizes, missile-block and particle pools, prefab and UI panel references,
 * save keys with their defaults, ad objects, and the current and previous game state. The
 * component's own Start and Update are empty, so these values change only when other code assigns
 * them.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public static int m_UnityEditorFlag = 0;
    public static int m_AndroidFlag = 0;

    public static float m_AreaWidth;
    public static float m_AreaTopPosY;
    public static float m_GoalTime;
    public static float m_Time;

    public static float m_LastTouchPosX;
    public static float m_LastTouchPosY;
    public static float m_FirstTouchPosX;
    public static float m_FirstTouchPosY;

    public static int m_CountForTouchingStatus = 0;
    public static int m_TouchingStatus = 0;

    public static float m_LastTouchPosXforPlaneRotation;
    public static float m_LastTouchPosYforPlaneRotation;
    public static int m_PlaneRotationEnable = 0;

    /// <summary>
    /// Fixed-size pool with Constants.m_MISSILE_BLOCK_NUM_MAX slots; each slot stays null until
    /// other code fills it.
    /// </summary>
    public static GameObject[] m_MissileBlock = new GameObject[Constants.m_MISSILE_BLOCK_NUM_MAX];

    /// <summary>
    /// Same pattern for particles, sized by Constants.m_PARTICLE_NUM_MAX.
    /// </summary>
    public static GameObject[] m_Particle = new GameObject[Constants.m_PARTICLE_NUM_MAX];

    public static float m_ScreenWidth;
    public static float m_ScreenHeight;

    public static GameObject m_Plane;
    public static GameObject m_PlaneColliderString;
    public static GameObject m_LevelDataObject;

    public static GameObject m_MissileBlockPrefab;
    public static GameObject m_HpGaugePrefab;
    public static GameObject m_ParticlePrefab;
    public static GameObject m_PlaneColliderStringPrefab;
    public static GameObject m_PlanePrefab;
    public static GameObject m_GoalPrefab;
    public static GameObject m_BallPrefab;
    public static GameObject m_ItemPrefab;
    public static GameObject m_BlockWallByItemPrefab;
    public static GameObject m_ArrowBallPrefab;
    public static GameObject m_JointBallPrefab;
    public static GameObject m_ShrinkWallByItemPrefab;
    public static GameObject m_RainbowBlockPrefab;
    public static GameObject m_WallsPrefab;

    public static GameObject m_MainMenuPanel;
    public static GameObject m_SelectLevelPanel;
    public static GameObject m_PauseMenuPanel;
    public static GameObject m_ButtonPanel;
    public static GameObject m_GameClearPanel;
    public static GameObject m_GameOverPanel;
    public static GameObject m_LoadingPanel;
    public static GameObject m_StartConfirmPanel;
    public static GameObject m_WaitingPanel;
    public static GameObject m_AdShowPanel;
    public static GameObject m_AfterRewardedVideoPanel;
    public static GameObject m_AdBackGroundPanel;

    public static AudioSource[] m_AudioSource;

    /// <summary>
    /// File names and the key strings below are two sets of names for the same four saved values:
    /// level number, sound flag, highest playable level and clear flags.
    /// </summary>
    public static string m_LevelNumFileName = "level_num";
    public static string m_SoundFlagFileName = "sound_flag";
    public static string m_CouldPlayLevelNumMaxFileName = "could_play_level_num_max";
    public static string m_ClearFlagFileName = "clear_flag";

    public static int m_LevelNum=0;
    public static string m_LevelNumKeyString = "LevelNumKey";

    /// <summary>
    /// For example, a value of 3 means every level number below 3 is cleared and 3 is the first one
    /// not yet tried.
    /// </summary>
    public static int m_CouldPlayLevelNumMax=0; //まだ挑戦していない最初のレベル。具体的にはこれ未満のレベル番号は全て達成済み。
    public static string m_CouldPlayLevelNumMaxKeyString = "CouldPlayLevelNumMax";

    /// <summary>
    /// Sound starts enabled at 1, unlike most other ints here, which start at 0.
    /// </summary>
    public static int m_SoundFlag=1;
    public static string m_SoundFlagKeyString = "SoundFlagString";

    /// <summary>
    /// One int per level slot, Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU long, all 0 at start.
    /// </summary>
    public static int[] m_ClearFlag = new int[Constants.m_LEVEL_NUM_MAX_FOR_HAIRETU];
    public static string m_ClearFlagKeyString = "ClearFlagString";

    public static float m_LastStateChangedTime=0;

    /// <summary>
    /// Declared const, so these two strings are fixed at compile time and cannot be reassigned like
    /// the other strings here.
    /// </summary>
    public const string m_MoreGamesLink = "http://pelleria.com/from_apps/main.html";
    public const string m_AppUrl = "https://play.google.com/store/apps/details?id=com.pelleria.SimpleBrickBreaker4";

    /// <summary>
    /// Two parallel sprite sets, square and ball, each sized by Constants.m_MISSILE_COLOR_NUM_MAX,
    /// so one index can pick either shape.
    /// </summary>
    public static Sprite[] m_MissileSpriteSquare = new Sprite[Constants.m_MISSILE_COLOR_NUM_MAX];
    public static Sprite[] m_MissileSpriteBall = new Sprite[Constants.m_MISSILE_COLOR_NUM_MAX];

    /// <summary>
    /// Static fields keep these ad objects independent of any one component instance.
    /// </summary>
    public static GoogleMobileAds.Api.InterstitialAd m_InterstitialAd;
    public static GoogleMobileAds.Api.BannerView m_BannerAd;
    public static GoogleMobileAds.Api.BannerView m_BannerAd2;
    public static GoogleMobileAds.Api.InterstitialAd m_RewardInterstitialAd;
    public static int m_InterstitialShowFlag;
    public static float m_TimeCountForInterstitialShow;

    public static int m_LastPlayedLevelNum; //どのステートにいく前にゲームをしてたか。
    //プレイ中のステートになるたびに更新。

    public static Constants.GameState m_CurrentGameState; //現在のステート
    public static Constants.GameState m_LastGameState; //一時停止に入る前のステートを記憶しておくのに使う

    // Use this for initialization
    void Start(){
    }

    // Update is called once per frame
    void Update(){
    }
}
