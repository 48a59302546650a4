using UnityEngine;

public class MoveBlockEmptyScript : MonoBehaviour
{
    protected float m_Th;
    protected float m_Omega;
    public MoveBlockEmptyScript()
    {
    }
    // Use this for initialization
    void Start()
    {
        // 2 * 45 = 90 degrees per second, one full turn every four seconds, starting from the
        // angle the block was placed at.
        m_Omega = 2f * 45f;
        m_Th = this.transform.rotation.eulerAngles.z;
    }

    // Update is called once per frame
    void Update()
    {
        m_Th += m_Omega * Time.deltaTime;
        this.transform.rotation = Quaternion.Euler(0f, 0f, m_Th);
    }
}
