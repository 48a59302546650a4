/*
 * Removes what hits it: on collision, any object tagged Block, UnbreakableBlock or Ball is
 * destroyed, and other tags are left untouched.
 */
using UnityEngine;

public class DownSideWallScript : MonoBehaviour
{
    public DownSideWallScript()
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

    void OnCollisionEnter2D(Collision2D _collision)
    {

        // Tags are compared as exact strings, so any other spelling or case is ignored.
        if (_collision.gameObject.tag == "Block" || _collision.gameObject.tag == "UnbreakableBlock")
        {
            Destroy(_collision.gameObject);
        }
        else if (_collision.gameObject.tag == "Ball")
        {
            Destroy(_collision.gameObject);
        }
    }
}
