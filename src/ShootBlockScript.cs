/*
 * Turns a block into a missile emitter driven by two timers in FixedUpdate. During each on-period
 * of u_OnTime seconds it fires every u_ShootInterval, one missile or a fan, through shoot into
 * MissileBlockScript.setMissileBlock. After each shot the angle advances by u_ShootThDelta or
 * swings around u_StartTh. Once the off-period ends, the cycle restarts and the angle steps by
 * u_OnOffDeltaTh or swings within its own amplitude. applyDamage, called by player missiles, only
 * spawns a particle burst.
 */
using UnityEngine;

public class ShootBlockScript : MonoBehaviour
{
	protected Rigidbody2D m_Rb;
	/// <summary>
	/// Passed on to the missiles; addParticle also switches colliders and sprites by this value.
	/// </summary>
	public enum MissileShape{
		SQUARE,
		BALL
	}

	/// <summary>
	/// PLAYER missiles get the tag "MyMissileBlock", which damages ShootBlocks on contact; ENEMY
	/// missiles get "MissileBlock".
	/// </summary>
	public enum MissileType{
		PLAYER,
		ENEMY
	}
	protected Vector3 m_StartPos;//初期位置




	[Header("---   形   ---")]
	public MissileShape u_MissileShape = MissileShape.SQUARE;
	[Header("---   色   ---")]
	public Constants.BlockColor u_MissileColor = 0;
	public bool u_PassThroughWallFlag;

	//発射角度
	[Header("---   発射角度 [deg]   ---")]	public float u_StartTh = 0.0f;//[deg]
	/// <summary>
	/// Current aim in degrees. It starts at u_StartTh and is changed after every volley and at
	/// every off-to-on change.
	/// </summary>
	protected float m_ShootTh;//[deg]発射角度

	//発射角度の変化[deg]
	[Header("---   発射角度の変化 [deg]   ---")]	
	public float u_ShootThDelta = 0.0f;

	[Space(30)]
	[Header("---   スピードのランダムさ有効/無効   ---")]
	public bool u_SpeedRandomFlag = false;

	[Header("---   スピードのランダム幅(+側のみ)   ---")]
	public float u_SpeedRandomRange = 0.0f;

	[Space(30)]
	//発射角度のランダムさ有効/無効
	[Header("---   発射角度のランダムさ有効/無効   ---")]
	public bool u_ShootThRandomFlag = false;

	//発射角度のランダム角度幅。±１/2する
	[Header("---   発射角度のランダム角度幅[deg]   ---")]
	public float u_ShootThRandomRange = 0.0f;



	/// <summary>
	/// Seconds since the last volley.
	/// </summary>
	protected float m_CountForShoot = 0;

	[Header("---   オフの時間 [s]   ---")]
	public float u_OffTime = 0.0f;

	/// <summary>
	/// Seconds into the current on/off cycle.
	/// </summary>
	protected float m_CountForOnOff = 0.0f;


	[Header("---   オフから次のオンの変化角度 [deg]   ---")]
	public float u_OnOffDeltaTh = 0.0f;

	//オンオフの時の変化を有効にするかどうか
	[Header("---   オフから次のオンの変化角度のランダムさ有効/無効   ---")]
	public bool u_OnOffShootThRandomFlag = false;

	//オフから次のオンの変化角度のランダムの幅。±1/2する。
	[Header("---   オフから次のオンの変化角度のランダム角度幅[deg]   ---")]
	public float u_OnOffShootThRandomRange = 0.0f;



	[Space(30)]
	[Header("---------------   同時発射   ---------------")]

	//最後の1個を省略するかどうか
	[Header("---   最後の1個を省略   ---")]
	public bool u_ExcludeLastFlag = false;

	//同時発射角度+発射角度で真ん中の角度になる
	protected float m_DthAtOnce;



	[Space(30)]
	[Header("---------------   スイング (初期角度と角度変化は通常のものを使用)   ---------------")]

	//スイングするかどうか
	[Header("---   スイング有効/無効   ---")]
	public bool u_SwingFlag = false;

	//0で増加方向、1で減少方向
	protected int m_SwingDirection = 0;



	[Space(30)]
	[Header("---------------   オンオフスイング (初期角度と角度変化は通常のものを使用)   ---------------")]

	//オンオフしながらのスイングするかどうか
	[Header("---   オンオフしながらのスイング有効/無効   ---")]
	public bool u_SwingFlagOnOff = false;

	//0で増加方向、1で減少方向
	protected int m_SwingDirectionOnOff = 0;




	[Space(20)]
	[Header("------------------   本体   ------------------")]
	[Header("---   本体の速度   ---")]
	public Vector2 u_Velocity = Vector2.zero;




	[Space(40)]
	[Header("------------------   ミサイル   ------------------")]

	[Header("---------------   形とか   ---------------")]
	[Header("---   サイズ   ---")]
	public float u_MissileSize = 3.0f;
	[Header("---   長さ   ---")]
	public float u_MissileLength = 1.0f;
	[Header("---   敵か、自分か   ---")]
	public MissileType m_MissileType = MissileType.ENEMY;
	[Header("---   いろいろ   ---")]
	public bool u_MissileVanishFlag = true;//壁に当たって消えるかどうか




	[Space(20)]
	[Header("---------------   角度とか   ---------------")]
	//ミサイルのスピードを決める。
	[Header("---   スピード   ---")]	
	public float u_Speed = 10.0f;

	//ミサイル発射の時間間隔
	[Header("---   発射間隔 [s]   ---")]
	public float u_ShootInterval = 0.1f;




	[Space(30)]
	[Header("---------------   オンオフ   ---------------")]
	//オンの時間取得
	[Header("---   オンの時間 [s]   ---")]
	public float u_OnTime = 2.0f;

	//同時発射数
	[Header("---   同時発射数   ---")]
	public int u_ShootNumAtOnce = 1;

	//同時発射の角度範囲
	[Header("---   同時発射の角度範囲 [deg]   ---")]
	public float u_KakudoAtOnce = 360.0f;

	//発射スイング振幅
	[Header("---   スイングの振幅[deg]   ---")]
	public float u_ShootThSwingAmplitude = 30.0f;

	//発射スイングのオンオフした時の振幅
	[Header("---   オンオフしながらのスイング振幅角度   ---")]
	public float u_ShootThSwingAmplitudeOnOff = 30.0f;


	// Use this for initialization
	void Start ()
	{
        //初期位置保持
        m_StartPos = this.gameObject.transform.position;


		//Rigidbody2D取得
		m_Rb = this.gameObject.GetComponent<Rigidbody2D>();


		//Drag 0.0として空気抵抗を0にする
		m_Rb.drag = 0.0f;
		m_Rb.angularDrag = 0.0f;
		m_Rb.gravityScale = 0.0f;//重力の言葉を無効
		m_Rb.velocity = new Vector3(u_Velocity.x, u_Velocity.y, 0.0f);


		//タグを変更
		this.gameObject.tag = "ShootBlock";
		this.gameObject.layer = LayerMask.NameToLayer ("ShootBlock");


		//発射しやすいように
		m_ShootTh = u_StartTh;
		// Starting above the interval makes the very first physics step fire.
		m_CountForShoot = u_ShootInterval + 0.1f;


		//同時に発射用の設定
		if (u_ShootNumAtOnce != 1) {
			// Spacing for a fan. With 360 degrees and 4 shots, excluding the last gives 90 per
			// shot: −180, −90, 0, 90, with no duplicate at +180. Otherwise the spacing is 120:
			// −180, −60, 60, 180, which covers both ends.
			if (u_ExcludeLastFlag == true) {
				m_DthAtOnce = u_KakudoAtOnce / u_ShootNumAtOnce;
			}
			else
			{
				m_DthAtOnce = u_KakudoAtOnce / (u_ShootNumAtOnce - 1);
			}

		}
		else {
			m_DthAtOnce = 360.0f / 12.0f;
		}

		//--------------------------------
		//スイング用のセット
		if (u_ShootThDelta > 0.0f) {
			// The sign of the delta only chooses which way the swing starts; the step size later
			// uses its absolute value.
			m_SwingDirection = 0;
		} else {
			m_SwingDirection = 1;
		}

		//オンオフスイング用のセット
		if (u_OnOffDeltaTh > 0.0f) {
			m_SwingDirectionOnOff = 0;
		} else {
			m_SwingDirectionOnOff = 1;
		}
	}
		
	/* =====================================================================
	毎フレーム実行いろんな処理
	*/
	void FixedUpdate()
	{
		// Each cycle has three windows: fire while the cycle time is below u_OnTime, idle until on
		// + off, then reset. Both comparisons are strict, so a step that lands exactly on a
		// boundary falls in no window.
		m_CountForOnOff += Time.fixedDeltaTime;
		m_CountForShoot += Time.fixedDeltaTime;


		//オンの時
		if (m_CountForOnOff < u_OnTime)
		{
			// Strictly greater than the interval; the counter restarts at 0 after each volley, not
			// at the remainder.
			if (m_CountForShoot > u_ShootInterval)
			{
				m_CountForShoot = 0.0f;
				//弾を発射
				if(u_ShootNumAtOnce == 1)
				{
					shoot(m_ShootTh);
				}
				else
				{
					//一回の発射で複数個発射する場合
					int i;
					// The fan starts half the spread below the aim, so m_ShootTh is its centre
					// when the last shot is included.
					float th = m_ShootTh - u_KakudoAtOnce / 2.0f;
					for(i=0;i<u_ShootNumAtOnce;i++)
					{
						shoot(th + i * m_DthAtOnce);
					}
				}




				//-----------------------------------
				//スイングありの場合
				if (u_SwingFlag == true)
				{
					// Each volley steps by |delta|, and the direction flips once the new angle
					// passes u_StartTh ± amplitude. The overshoot is kept: start 0, amplitude 30
					// and delta 10 give 10, 20, 30, 40, then 30 back down to −40.
					float sc = m_ShootTh;
					//スイング処理
					//0で増加方向
					if (m_SwingDirection == 0)
					{
						//方向が増加方向の時はシュートスイングを足す。
						sc = m_ShootTh + Mathf.Abs(u_ShootThDelta);
						if (sc > u_StartTh + u_ShootThSwingAmplitude)
						{
							m_SwingDirection = 1;
						}
					}
					//1で減少方向
					else if (m_SwingDirection == 1)
					{
                        //方向が減少方向の時はシュートスイングを引く。
                        sc = m_ShootTh - Mathf.Abs(u_ShootThDelta);
						if (sc < u_StartTh - u_ShootThSwingAmplitude)
						{
							m_SwingDirection = 0;
						}
					}

					m_ShootTh = sc;
				}
				else
				{
					// Without swing the aim keeps turning by the delta after each volley, with no
					// bound.
					m_ShootTh += u_ShootThDelta;
				}
			}
		}
		//オフの時
		else if(m_CountForOnOff > u_OnTime
			     && m_CountForOnOff < u_OnTime + u_OffTime)
		{
			//ここでは何もしない
		}
		//オフからオンの瞬間
		else if(m_CountForOnOff > u_OnTime + u_OffTime)
		{
			//カウンターのリセットが重要
			m_CountForOnOff = 0.0f;

			//オンオフスイングが有効な時
			if (u_SwingFlagOnOff == true)
			{
				// Runs once per cycle, right after the counter reset. The on/off swing uses its
				// own direction and amplitude but the same u_StartTh centre, and it overshoots in
				// the same way as the per-shot swing.
				float sc = m_ShootTh;

				//スイング処理
				//0で増加方向
				if (m_SwingDirectionOnOff == 0)
				{
					//ランダムがつかない場合
					if (u_OnOffShootThRandomFlag == false) {
						sc = m_ShootTh + Mathf.Abs (u_OnOffDeltaTh);
					} else {
						// The jitter is an integer from −range/2 to range/2 − 1, added inside Abs.
						// With delta 5 and a draw of −9 the step is |−4| = 4, still in the current
						// direction.
						sc = m_ShootTh + Mathf.Abs (u_OnOffDeltaTh + Random.Range (-(int)(u_OnOffShootThRandomRange/2), (int)(u_OnOffShootThRandomRange/2)));
					}


					if(sc > u_StartTh + u_ShootThSwingAmplitudeOnOff)
					{
						m_SwingDirectionOnOff = 1;
					}

				}
					//1で減少方向
				else if(m_SwingDirectionOnOff == 1)
				{
					//ランダムがつかない場合
					if (u_OnOffShootThRandomFlag == false) {
						sc = m_ShootTh - Mathf.Abs (u_OnOffDeltaTh);
					}
					//ランダムがつく場合
					else
					{
						sc = m_ShootTh - Mathf.Abs (u_OnOffDeltaTh + Random.Range (-(int)(u_OnOffShootThRandomRange/2), (int)(u_OnOffShootThRandomRange/2)));
					}



					if(sc < u_StartTh - u_ShootThSwingAmplitudeOnOff)
					{
						m_SwingDirectionOnOff = 0;
					}
				}

				m_ShootTh = sc;

			}
			//通常の処理
			else
			{
				// Without on/off swing the aim steps by the delta plus integer jitter. For a range
				// below 2 both bounds are 0, so the step is just the delta.
				m_ShootTh += u_OnOffDeltaTh + Random.Range(-(int)(u_OnOffShootThRandomRange/2), (int)(u_OnOffShootThRandomRange/2));
			}

		}
	}
		
	//指定した角度で発射する
	protected void shoot(float _shootTh)
	{
		//ランダムで角度を変化させるフラグが有効な時
		if (u_ShootThRandomFlag == true) {
			// Integer jitter: a range of 20 adds −10 to 9 degrees to this shot only, leaving
			// m_ShootTh unchanged.
			_shootTh += Random.Range (-(int)(u_ShootThRandomRange / 2), (int)(u_ShootThRandomRange / 2));
		}
			
		//ランダムでスピードを変化させるフラグが有効な時
		float speed;
		if (u_SpeedRandomFlag == true) {
			// The random part only adds speed, from 0 up to the range.
			speed = u_Speed + Random.Range (0.0f, u_SpeedRandomRange);
		} else {
			speed = u_Speed;
		}

		// Uses the emitter's current position, so a moving block fires from wherever it is now.
		MissileBlockScript.setMissileBlock(this.gameObject.transform.position.x, this.gameObject.transform.position.y, speed,
			_shootTh, u_MissileSize, u_MissileLength, u_MissileShape, u_MissileColor, m_MissileType, u_MissileVanishFlag, u_PassThroughWallFlag);
	}

	//ダメージを受けた時
	public void applyDamage(float _hpDamage, Vector3 _pos)
	{
		// Called by player missiles on contact with the hit position; here it only spawns the
		// damage burst at that point.
		ParticleScript.addParticlesByDamage(_pos);
	}
}
