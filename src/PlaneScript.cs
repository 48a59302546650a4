/*
 * Controls the player plane. A collision while playing clears the level on a Goal tag and crashes
 * the plane otherwise. Static helpers keep the shared string collider in
 * Global.m_PlaneColliderString, so addPlaneColliderString must run before
 * setPlaneColliderStringPos. Other helpers clamp positions to the screen and fire a missile.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour
{
    protected float m_CountForShoot;
    public PlaneScript()
    {
    }
    // Use this for initialization
    void Start()
    {
        m_CountForShoot = 0f;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {

    }
    void OnCollisionEnter2D(Collision2D _collision)
    {
        if (Global.m_CurrentGameState == Constants.GameState.PLAYING)
        {
            if (_collision.gameObject.tag == "Goal")
            {
                // Raises the unlock maximum to the next index unless it is already higher. For
                // example, clearing level 3 with max 3 sets max to 4, while max 9 is left alone;
                // the data is saved either way.
                if (Global.m_LevelNum + 1 <= 47 && (Global.m_LevelNum + 1) >= Global.m_CouldPlayLevelNumMax)
                {
                    Global.m_CouldPlayLevelNumMax = Global.m_LevelNum + 1;
                }
                GameControllerScript.saveGameData();
                GameControllerScript.setCurrentGameState(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_CLEAR);
            }
            else
            {
                ParticleScript.addParticlesByPlaneExplosion(this.gameObject.transform.position, Constants.BlockColor.YELLOW);
                this.gameObject.SetActive(false);
                Global.m_PlaneColliderString.SetActive(false);
                GameControllerScript.playSound(0);
                GameControllerScript.setCurrentGameState(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER);
            }
        }
    }
    public static GameObject addPlaneColliderString(Vector3 _pos)
    {
        // Kept in the global because setPlaneColliderStringPos reads and changes that global
        // instance.
        Global.m_PlaneColliderString = GameObject.Instantiate(Global.m_PlaneColliderStringPrefab);
        Global.m_PlaneColliderString.transform.position = _pos;
        // Equal start and end give a zero vector, so the new string sits at _pos with zero
        // x-scale.
        setPlaneColliderStringPos(_pos, _pos);
        return Global.m_PlaneColliderString;
    }
    public static void setPlaneColliderStringPos(Vector3 _startPos, Vector3 _endPos)
    {
        Vector3 pos = (_startPos + _endPos) / 2f;
        Global.m_PlaneColliderString.transform.position = pos;
        {
            Vector3 vec = _endPos - _startPos;
            // The string is centered at the midpoint and stretched along x by the distance. Angle
            // is unsigned (0 to 180), and the two negations give +angle for upward vectors and
            // -angle for downward ones. For example, (0,1) rotates by 90 and (0,-1) by -90.
            float th = Vector3.Angle(new Vector3(1f, 0f, 0f), vec);
            if (vec.y >= 0f)
            {
                th = -th;
            }
            Global.m_PlaneColliderString.transform.rotation = Quaternion.Euler(0f, 0f, -th);
            Global.m_PlaneColliderString.transform.localScale = new Vector3(vec.magnitude, 1f, 1f);
        }
    }
    public static void checkAndCorrectPos(ref Vector3 _pos)
    {
        // Clamps each axis to plus or minus half the screen size; with a width of 10, x = 7
        // becomes 5.
        if (_pos.x < -Global.m_ScreenWidth / 2f)
        {
            _pos.x = -Global.m_ScreenWidth / 2f;
        }
        if (_pos.x > Global.m_ScreenWidth / 2f)
        {
            _pos.x = Global.m_ScreenWidth / 2f;
        }
        if (_pos.y < -Global.m_ScreenHeight / 2f)
        {
            _pos.y = -Global.m_ScreenHeight / 2f;
        }
        if (_pos.y > Global.m_ScreenHeight / 2f)
        {
            _pos.y = Global.m_ScreenHeight / 2f;
        }
    }
    public void shoot()
    {
        float speed = 100f;
        // The heading adds 90 degrees to the plane's z rotation, so an unrotated plane fires at
        // 90.
        float th = this.gameObject.transform.rotation.eulerAngles.z + 90;
        float size = 1f;
        float length = 1f;
        ShootBlockScript.MissileShape shape = ShootBlockScript.MissileShape.SQUARE;
        Constants.BlockColor color = Constants.BlockColor.ORANGE;
        MissileBlockScript.setMissileBlock(this.gameObject.transform.position.x, this.gameObject.transform.position.y, speed, th, size, length, shape, color, ShootBlockScript.MissileType.PLAYER, true, false);
    }
}
