using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state or logic. All its methods are empty.
/// </summary>
public class PlaySceneUIScript : MonoBehaviour
{
    public PlaySceneUIScript()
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

}
