/*
 * Trigger for the plane's string collider. While playing, contact with anything not tagged Goal
 * explodes the plane, hides the plane and this string, plays sound 0, and moves to the ad wait
 * before game over.
 */
using UnityEngine;

public class PlaneColliderStringScript : MonoBehaviour
{
    public PlaneColliderStringScript()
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
    void OnTriggerEnter2D(Collider2D _collider)
    {

        // Once the first crash moves the state away from PLAYING, later contacts are ignored.
        if (Global.m_CurrentGameState == Constants.GameState.PLAYING)
        {
            if (_collider.gameObject.tag != "Goal")
            {
                ParticleScript.addParticlesByPlaneExplosion(Global.m_Plane.transform.position, Constants.BlockColor.YELLOW);
                Global.m_Plane.SetActive(false);
                this.gameObject.SetActive(false);
                GameControllerScript.playSound(0);
                GameControllerScript.setCurrentGameState(Constants.GameState.AD_SHOW_WAIT_BEFORE_PAUSE_BEFORE_GAME_OVER);
            }
        }
    }
}
