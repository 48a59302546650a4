using UnityEngine;

public class BlockWallScript : MonoBehaviour
{
    public BlockWallScript()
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
    /// <summary>
    /// Hitting this wall has no effect beyond the physics response.
    /// </summary>
    void OnCollisionEnter2D(Collision2D _collision)
    {
    }
}
