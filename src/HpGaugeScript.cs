/*
 * Scales a gauge child's width to the fraction m_Hp / m_HpMax while pinning its left edge. Start
 * records the full width, then sets both values to 10 whatever the inspector held. refreshGauge
 * must be called after each change to m_Hp.
 */
using UnityEngine;
using UnityEngine.UI;//UI使用に必須

public class HpGaugeScript : MonoBehaviour
{
    public GameObject u_Gauge;
    protected float m_GaugeLenMax;
    public float m_Hp;
    public float m_HpMax;

    void Start()
    {
        m_GaugeLenMax = u_Gauge.transform.localScale.x;
        m_HpMax = 10.0f;
        m_Hp = m_HpMax;
        refreshGauge();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void refreshGauge()
    {
        float gaugeLen = m_GaugeLenMax * (m_Hp / m_HpMax);
        u_Gauge.transform.localScale = new Vector3(gaugeLen, u_Gauge.transform.localScale.y, 1.0f);
        // Centre = own x − full/2 + current/2: with a full length of 4 at half HP, the 2-long bar
        // spans x−2 to x.
        u_Gauge.transform.position = new Vector3(this.gameObject.transform.position.x - m_GaugeLenMax / 2 + gaugeLen / 2, this.gameObject.transform.position.y, 0.0f);
    }
}
