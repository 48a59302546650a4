/*
 * Runs a fixed pool of missile objects held in Global.m_MissileBlock. instantiateAllMissileBlocks
 * fills the pool once, and setMissileBlock claims the first slot whose m_Status is 0, then sets
 * its tag, motion, scale and sprites. A slot is freed by setting m_Status back to 0 and
 * deactivating the object. This happens when the missile leaves the screen (FixedUpdate), hits
 * something (OnCollisionEnter2D) or when resetMissiles clears the whole pool.
 */
using UnityEngine;

public class MissileBlockScript : MonoBehaviour
{
	/// <summary>
	/// Claim flag for the pool: setMissileBlock reuses only slots at 0, so every path that
	/// deactivates a missile also writes 0 here.
	/// </summary>
	[HideInInspector]public int m_Status = 0;//0で非表示
	[HideInInspector] public bool m_VanishFlag = true;//壁に当たって消えるかどうか

	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/* =====================================================================
	毎フレーム実行いろんな処理
	*/
	void FixedUpdate()
	{
		// Off-screen missiles return to the pool each physics step; without this they would fly
		// forever and hold their slot.
		if (checkOutSide() == true) {
			this.gameObject.GetComponent<MissileBlockScript> ().m_Status = 0;
			this.gameObject.SetActive (false);
		}
	}

	void OnCollisionEnter2D(Collision2D _collision)
	{
		// The tag comes from setMissileBlock. Enemy missiles ignore Plane contacts, vanish on Wall
		// only when m_VanishFlag is set, and stay alive on any other contact.
		if (this.gameObject.tag == "MissileBlock")
        {
			if (_collision.gameObject.tag == "Plane") {
			} else if (_collision.gameObject.tag == "Wall" && this.gameObject.GetComponent<MissileBlockScript> ().m_VanishFlag) {
				this.gameObject.GetComponent<MissileBlockScript> ().m_Status = 0;
				this.gameObject.SetActive (false);
			} 
        }
		else if (this.gameObject.tag == "MyMissileBlock") {
			// A player missile always frees itself on its first contact. Against a ShootBlock it
			// deals 1 damage at its own position; anything else produces the wall-hit particle
			// burst.
			if (_collision.gameObject.tag == "ShootBlock")
            {
				_collision.gameObject.GetComponent<ShootBlockScript>().applyDamage(1.0f, this.gameObject.transform.position);
            }
            else
            {
                ParticleScript.addParticlesByWallCollision(this.gameObject.transform.position);
            }
			this.gameObject.GetComponent<MissileBlockScript> ().m_Status = 0;
			this.gameObject.SetActive (false);
		} 
	}


	/// <summary>
	/// Indexes Global.m_MissileBlock directly, so the pool must already be built.
	/// </summary>
	public static void resetMissiles()
	{
		for(int i=0;i<Constants.m_MISSILE_BLOCK_NUM_MAX;i++)
		{
			Global.m_MissileBlock[i].GetComponent<MissileBlockScript> ().m_Status = 0;
			Global.m_MissileBlock[i].SetActive(false);
		}
	}


	public static void instantiateAllMissileBlocks()
	{
		int i;
		float all = 0.7f;
		for(i=0;i<Constants.m_MISSILE_BLOCK_NUM_MAX;i++)
        {
            // Every clone starts inactive and unclaimed, with vanishing on. Its scale is 0.7 times
            // the missile width and height constants.
            Global.m_MissileBlock[i] = GameObject.Instantiate(Global.m_MissileBlockPrefab);
            Global.m_MissileBlock[i].transform.localScale = new Vector3(all*Constants.m_MISSILE_BLOCK_WIDTH, all*Constants.m_MISSILE_BLOCK_HEIGHT, 1.0f);
            Global.m_MissileBlock[i].GetComponent<SpriteRenderer>().sortingOrder = 10;
            Global.m_MissileBlock[i].SetActive(false);
			Global.m_MissileBlock[i].GetComponent<MissileBlockScript> ().m_Status = 0;
			Global.m_MissileBlock[i].GetComponent<MissileBlockScript> ().m_VanishFlag = true;
        }
	}
		
	public static void setMissileBlock(float _posX, float _posY, float _speed, float _th, float _size, float _length, ShootBlockScript.MissileShape _shape, 
		Constants.BlockColor _missileColor, ShootBlockScript.MissileType _missileType, bool _vanishFlag, bool _passThroughFlag)
	{
		// Linear scan for the first free slot. If every slot is busy, the shot is dropped without
		// notice.
		for(int i=0;i<Constants.m_MISSILE_BLOCK_NUM_MAX;i++)
		{
			MissileBlockScript sc = Global.m_MissileBlock[i].GetComponent<MissileBlockScript>();
			var sr = Global.m_MissileBlock[i].GetComponent<SpriteRenderer>();
			if (sc.m_Status == 0) {
				sc.m_Status = 1;
				Global.m_MissileBlock[i].SetActive(true);
				sc.m_VanishFlag = _vanishFlag;
				Global.m_MissileBlock[i].tag = _missileType == ShootBlockScript.MissileType.PLAYER ? "MyMissileBlock" : "MissileBlock";
				Global.m_MissileBlock[i].transform.position = new Vector3(_posX, _posY, 0.0f);
				// Angle in degrees to a velocity: speed 10 at _th = 90 gives (0, 10).
				Global.m_MissileBlock[i].GetComponent<Rigidbody2D>().velocity = new Vector3(_speed*Mathf.Cos(_th*Mathf.Deg2Rad), _speed*Mathf.Sin(_th*Mathf.Deg2Rad), 0.0f);
				// Length stretches only x: size 3 and length 2 give a scale of (6, 3).
				Global.m_MissileBlock[i].transform.localScale = new Vector3(_size*_length, _size, 1.0f);
                Global.m_MissileBlock[i].transform.localRotation = Quaternion.Euler(0.0f, 0.0f, _th);

                // The cast binds to _size alone. For size 3 at slot 4 this gives 20 − 1500 + 8 =
                // −1472, with the grandchild sprites at −1471. The step of 2 per slot keeps each
                // missile's inner sprite between it and the next slot.
                int orderForward = 20 - (int)_size * 500 + i * 2;//ミサイルの表示順がほぼ一つずれるようにする。
                sr.sortingOrder = orderForward;

                float margin = 0.2f;//[m]。ミサイルによる解像度のないドットの発生を防ぐために、一回り小さいコライダーを作る。
				foreach (Transform valueTransform1 in Global.m_MissileBlock[i].transform)
                {
					foreach (Transform valueTransform2 in valueTransform1.transform)
                    {
                        SpriteRenderer sr2 = valueTransform2.GetComponent<SpriteRenderer>();
                        sr2.sortingOrder = orderForward + 1;
						// Shrinks the grandchildren so that about 0.2 world units stay on each
						// side. With size 3 and length 2: x = 1 − 0.4/6 ≈ 0.933 and y = 1 − 0.4/3
						// ≈ 0.867.
						valueTransform2.transform.localScale = new Vector3(1.0f - margin * 2.0f / _length / _size, 1.0f - margin * 2.0f / _size, 1.0f);
						sr2.sprite = Global.m_MissileSpriteSquare [(int)_missileColor];
                    }
                }

				break;
			}
		}
	}
		
	public bool checkOutSide()
	{
		float size;
		// Uses the larger axis of the scale, so long missiles get a wider off-screen margin.
		if (this.gameObject.transform.localScale.x > this.gameObject.transform.localScale.y) {
			size = this.gameObject.transform.localScale.x;
		} else {
			size = this.gameObject.transform.localScale.y;
		}
		// True once the centre passes the half-screen edge plus 0.55 × size. With a screen width
		// of 20 and size 3, that is x > 11.65 or x < −11.65.
		if (this.gameObject.transform.position.x > Global.m_ScreenWidth / 2.0f + 1.1f*size / 2.0f
			|| this.gameObject.transform.position.x < -Global.m_ScreenWidth / 2.0f - 1.1f*size / 2.0f
			||
			this.gameObject.transform.position.y > Global.m_ScreenHeight / 2.0f + 1.1f*size / 2.0f
			|| this.gameObject.transform.position.y < -Global.m_ScreenHeight / 2.0f - 1.1f*size / 2.0f) {
			return true;
		}
		return false;
	}
}
