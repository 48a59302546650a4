/*
 * Gathers fixed game-wide limits, sizes and enums in one Unity component, plus a static table
 * giving the order in which levels are presented. Const members are copied into the code that
 * reads them when it is compiled, so changing one means recompiling that code.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

  /// <summary>
  /// 効果音の最大数
  /// </summary>
  public const int m_SOUND_NUM_MAX = 10; //効果音の最大数


  /// <summary>
  /// レベルの最大値
  /// </summary>
  public const int m_LEVEL_NUM_MAX = 48;

  /// <summary>
  /// Matches the 100 entries of the level ordering table, which is larger than the 48-level maximum
  /// above.
  /// </summary>
  public const int m_LEVEL_NUM_MAX_FOR_HAIRETU = 100;



  //===============================================

  public const int m_LifeNumDefault = 3; //ライフ初期化の数

  public const int m_MISSILE_BLOCK_NUM_MAX = 500; //ブロック最大数
  /// <summary>
  /// Blocks are one unit square, so a ball with radius 1.0 is two block widths across.
  /// </summary>
  public const float m_MISSILE_BLOCK_WIDTH = 1.0f;
  public const float m_MISSILE_BLOCK_HEIGHT = 1.0f;


  public const int m_MISSILE_COLOR_NUM_MAX = 40;



  //===============================================
  public const int m_PARTICLE_NUM_MAX = 110;  //最大　110個


  /// <summary>
  /// At 0.05, a particle's side is one twentieth of a block's side.
  /// </summary>
  public const float m_PARTICLE_WIDTH = 0.05f; //パーティクルの幅と高さ
  public const float m_PARTICLE_HEIGHT = 0.05f; //パーティクルの幅と高さ


  /// <summary>
  /// ボールの半径（半分の値）
  /// </summary>
  public const float m_BALL_RADIUS = 1.0f;


  public const bool m_DEBUG_FLAG = false;



  //レベルの出題順
  public static int[] m_LevelJyunban = new int[]{
    0, 1, 8, 3, 4, 7, 5, 6, 11, 9, 10,  //0-10
    12, 13, 14, 45, 17, 15, 16, 18, 23, 19, //11 - 20
    24, 28, 20, 21, 22, 32, 25, 26, 34, 27, //21 - 30
    29, 47, 36, 30, 49, 31, 42, 48, 33, 35, //31 - 40
    46, 37, 38, 39, 40, 41, 43, 44, 2, 50,   //41 - 50
    51, 52, 53, 54, 55, 56, 57, 58, 59, 60, //51 - 60
    61, 62, 63, 64, 65, 66, 67, 68, 69, 70, //61 - 70
    71, 72, 73, 74, 75, 76, 77, 78, 79, 80, //71 - 80
    81, 82, 83, 84, 85, 86, 87, 88, 89, 90, //81 - 90
    91, 92, 93, 94, 95, 96, 97, 98, 99   //91 - 99
  };





  //===========================================
  //色の名前
  public enum BlockColor
  {
    /// <summary>
    /// Underlying values follow declaration order, so BLUE is 0 and BLACK is 10.
    /// </summary>
    BLUE,

    DARK_GRAY,
    GRAY,

    GREEN,

    ORANGE,

    PINK,

    PURPLE,

    RED,

    WHITE,

    YELLOW,

    BLACK
  };







  //============================================
  //ゲームシーンのステート
  public enum GameState
  {
    /// <summary>
    /// PLAYING has the value 0, so a GameState field that is never set reads as PLAYING.
    /// </summary>
    PLAYING,
    PAUSE,
    GAME_CLEAR,
    GAME_OVER,
    PAUSE_BEFORE_GAME_CLEAR,
    TOUCH_WAIT,
    PAUSE_BEFORE_GAME_OVER,
    AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR,
    AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER,
    LOADING,
    WAITING,
    START_CONFIRM,
    AD_SHOW,
    SELECT_LEVEL,
    MAIN_MENU,
    AFTER_REWARDED_VIDEO
  };


  void Start () {

	}
	
	void Update () {
	}
}
