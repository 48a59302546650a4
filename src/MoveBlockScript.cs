/*
 * Moves a block with a rigidbody at a forward velocity and spin. On each Wall or StopBlock hit it
 * switches between that set and a reverse set, rather than reflecting. Meanwhile FixedUpdate
 * pulses its scale between a minimum and maximum factor of the scale it had at Start. The
 * pass-through flag picks its tag and physics layer at Start.
 */
using UnityEngine;

public class MoveBlockScript : MonoBehaviour {

	Rigidbody2D m_Rb;

	public Vector2 u_Velocity = Vector2.zero;
	public Vector2 u_ReverseVelocity = Vector2.zero;
	public bool u_PassThroughWallFlag;

	public float u_Omega;
	public float u_ReverseOmega;
	protected int m_MoveDirection = 0;

	[Space(15)]
	public float u_ScaleSpeed;
	public float u_ScaleKeisuMin = 1.0f;
	public float u_ScaleKeisuMax = 10.0f;
	protected int m_KakudaiHoukou;//0で拡大、1で縮小
	protected float m_ScaleKeisu = 1.0f;
	protected Vector3 m_StartScale = new Vector3(1.0f, 1.0f, 1.0f);

	/// <summary>
	/// Cleared at the start of every FixedUpdate. When several contacts begin in the same step,
	/// only the first one flips the direction.
	/// </summary>
	protected int m_AlreadyCollideFlag;

    // Use this for initialization
    void Start ()
	{
		m_AlreadyCollideFlag = 0;

		// Tag and layer are set at runtime, so the inspector values for them are overwritten.
		if (!u_PassThroughWallFlag) {
			this.gameObject.tag = "MoveBlock";
			this.gameObject.layer = LayerMask.NameToLayer ("MoveBlock");
		} else {
			this.gameObject.tag = "PassThroughMoveBlock";
			this.gameObject.layer = LayerMask.NameToLayer ("PassThroughMoveBlock");
		}

		m_Rb = this.gameObject.GetComponent<Rigidbody2D>();
        m_Rb.angularVelocity = u_Omega;
        m_Rb.velocity = new Vector3(u_Velocity.x, u_Velocity.y, 0.0f);
		m_MoveDirection = 0;
        m_Rb.drag = 0.0f;
		m_Rb.angularDrag = 0.0f;

		// The factor starts at 1 whatever u_ScaleKeisuMin is, and grows first.
		m_ScaleKeisu = 1.0f;
		m_StartScale = this.gameObject.transform.localScale;
		m_KakudaiHoukou = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/* =====================================================================
	毎フレーム実行いろんな処理
	*/
	void FixedUpdate()
	{
		m_AlreadyCollideFlag = 0;

		if (m_KakudaiHoukou == 0) {
			// The sign of the speed is ignored. With speed 2 and a 0.02 s step the factor changes
			// by 0.04 per step, and it may pass the limit by up to one step before turning.
			m_ScaleKeisu += Mathf.Abs (u_ScaleSpeed) * Time.fixedDeltaTime;
			if (m_ScaleKeisu > u_ScaleKeisuMax) {
				m_KakudaiHoukou = 1;
			}
		} else {//m_KakudaiHoukou == 1
			m_ScaleKeisu -= Mathf.Abs (u_ScaleSpeed) * Time.fixedDeltaTime;
			if (m_ScaleKeisu < u_ScaleKeisuMin) {
				m_KakudaiHoukou = 0;
			}
		}

		// Applies the factor to the scale captured in Start, so the block never drifts from its
		// authored proportions; z stays 1.
		this.gameObject.transform.localScale = new Vector3 (m_StartScale.x * m_ScaleKeisu, m_StartScale.y * m_ScaleKeisu, 1.0f);
	}


	void OnCollisionEnter2D(Collision2D _collision)
	{
		if (m_AlreadyCollideFlag == 1) {
			return;
		}
		//壁もしくはストップブロックと当たると、反転方向へ移動し、回転する。
		if (_collision.gameObject.tag == "Wall" || _collision.gameObject.tag == "StopBlock") {
			m_AlreadyCollideFlag = 1;
			// Toggles between the two authored motion sets. The incoming velocity plays no part,
			// so the reverse values must be set by hand to send the block back.
			if (m_MoveDirection == 0) {
				m_MoveDirection = 1;
				m_Rb.velocity = new Vector3(u_ReverseVelocity.x, u_ReverseVelocity.y, 0.0f);
				m_Rb.angularVelocity = u_ReverseOmega;
			} else {
				m_MoveDirection = 0;
                m_Rb.velocity = new Vector3(u_Velocity.x, u_Velocity.y, 0.0f);
                m_Rb.angularVelocity = u_Omega;
			}
		}
	}
}
