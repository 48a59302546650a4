using UnityEngine;

public class LevelSettingsScript : MonoBehaviour
{
    /// <summary>
    /// Per-level flag set in the inspector. This class only holds it.
    /// </summary>
    public bool u_WaitFlag;

    public LevelSettingsScript()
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
