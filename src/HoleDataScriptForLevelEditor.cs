using UnityEngine;

/// <summary>
/// Editor-side holder for a per-hole par count that defaults to 1.
/// </summary>
public class HoleDataScriptForLevelEditor : MonoBehaviour
{
    public int m_ParNum = 1;
    public HoleDataScriptForLevelEditor()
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
