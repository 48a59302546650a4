/*
 * Runs a fixed pool of short-lived effect sprites held in Global.m_Particle, built once by
 * instantiateAllParticles. The addParticlesBy* helpers spawn bursts of a set size with random
 * direction, speed and size, each through addParticle. addParticle claims the first slot whose
 * m_Status is 0, then sets its motion, collider, sprites, tag and draw order. resetParticles
 * returns every slot to the pool.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour
{
	/// <summary>
	/// 1 marks a claimed slot, which addParticle skips. resetParticles writes 0 back.
	/// </summary>
	[HideInInspector]public int m_Status = 0;//0で非表示
    protected float m_Alpha;
    protected float m_AlphaSpeed;

	// Use this for initialization
	void Start()
	{
        m_Alpha = 255;
        m_AlphaSpeed = 500.0f;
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
    }

    /// <summary>
    /// Must run before any add or reset call, since those index Global.m_Particle directly. Each
    /// clone gets a very small mass, so a particle barely pushes what it touches.
    /// </summary>
    public static void instantiateAllParticles()
    {
        int i;
        float all = 0.7f;
        for (i = 0; i < Constants.m_PARTICLE_NUM_MAX; i++)
        {
            Global.m_Particle[i] = GameObject.Instantiate(Global.m_ParticlePrefab);
			Global.m_Particle[i].transform.localScale = new Vector3(all*Constants.m_PARTICLE_WIDTH, all*Constants.m_PARTICLE_HEIGHT, 1.0f);
            Global.m_Particle[i].GetComponent<SpriteRenderer>().sortingOrder = 20;
            Global.m_Particle[i].SetActive(false);
            Global.m_Particle[i].GetComponent<ParticleScript>().m_Status = 0;
            Global.m_Particle[i].GetComponent<ParticleScript> ().m_Alpha = 255;
            Global.m_Particle[i].GetComponent<Rigidbody2D>().mass = 0.01f;
        }
    }

	void OnCollisionEnter2D(Collision2D _collision)
    {
    }


	/// <summary>
	/// Frees every slot at once; any live burst vanishes.
	/// </summary>
	public static void resetParticles()
	{
		for(int i=0;i<Constants.m_PARTICLE_NUM_MAX;i++)
		{
			Global.m_Particle[i].GetComponent<ParticleScript> ().m_Status = 0;
			Global.m_Particle[i].SetActive(false);
		}
	}




	/* =====================================================================
		particle 追加処理いろいろ
	*/
	public static void addParticlesByWallCollision(Vector3 _pos)
	{
		// Ten yellow particles per wall hit. If the pool runs short, the surplus calls find no
		// free slot and spawn nothing.
		int num = 10;
		for(int i=0;i<num;i++)
		{
			// Integer overloads of Random.Range exclude the upper bound: th is a whole number of
			// degrees from 0 to 359, and speed is 1 to 14. The float call for size includes both
			// ends.
			float th = Random.Range(0,360);
			float speed = Random.Range(1,15);
			float size = Random.Range(0.3f,0.6f);
			addParticle (_pos.x, _pos.y, speed, th, size, 1.0f, ShootBlockScript.MissileShape.SQUARE, Constants.BlockColor.YELLOW, true);
		}
	}
	public static void addParticlesByGoal(Vector3 _pos, Constants.BlockColor _color)
	{
		// Largest burst: 100 particles at speeds 5 to 34 in the caller's colour.
		int num = 100;
		for(int i=0;i<num;i++)
		{
			float th = Random.Range(0,360);
			float speed = Random.Range(5,35);
			float size = Random.Range(0.5f,1.5f);
			addParticle (_pos.x, _pos.y, speed, th, size, 1.0f, ShootBlockScript.MissileShape.SQUARE, _color, true);
		}
	}

	public static void addParticlesByPlaneExplosion(Vector3 _pos, Constants.BlockColor _color)
	{
		// Same size as the goal burst, but slower, at speeds 5 to 19.
		int num = 100;
		for(int i=0;i<num;i++)
		{
			float th = Random.Range(0,360);
			float speed = Random.Range(5,20);
			float size = Random.Range(0.5f,1.5f);
			addParticle (_pos.x, _pos.y, speed, th, size, 1.0f, ShootBlockScript.MissileShape.SQUARE, _color, true);
		}
	}
		
	public static void addParticlesByDamage(Vector3 _pos)
	{
		// 30 yellow particles. ShootBlockScript.applyDamage sends them here.
		int num = 30;
		for(int i=0;i<num;i++)
		{
			float th = Random.Range(0,360);
			float speed = Random.Range(1,30);
			float size = Random.Range(0.5f,1.0f);
			addParticle (_pos.x, _pos.y, speed, th, size, 1.0f, ShootBlockScript.MissileShape.SQUARE, Constants.BlockColor.YELLOW, true);
		}
	}

	public static void addParticlesByExplosion(Vector3 _pos, Constants.BlockColor _color)
	{
		// 50 fast particles at speeds 10 to 29 in the given colour.
		int num = 50;
		for(int i=0;i<num;i++)
		{
			float th = Random.Range(0,360);
			float speed = Random.Range(10,30);
			float size = Random.Range(0.5f,1.0f);
			addParticle (_pos.x, _pos.y, speed, th, size, 1.0f, ShootBlockScript.MissileShape.SQUARE, _color, true);
		}
	}

	public static void addParticle(float _posX, float _posY, float _speed, float _th, float _size, float _lengthScale, ShootBlockScript.MissileShape _shape,
		Constants.BlockColor _missileColor, bool _collideFlag)
	{
		// The same first-free-slot scan as the missile pool, and the request is dropped when the
		// pool is full.
		for(int i=0;i<Constants.m_PARTICLE_NUM_MAX;i++)
		{
			if (Global.m_Particle [i].GetComponent<ParticleScript> ().m_Status == 0) {
                Global.m_Particle[i].GetComponent<ParticleScript>().m_Status = 1;
				Global.m_Particle[i].SetActive(true);
				Global.m_Particle [i].transform.position = new Vector3 (_posX, _posY, 0.0f);
				Global.m_Particle [i].GetComponent<Rigidbody2D> ().velocity = new Vector3 (_speed * Mathf.Cos (_th * Mathf.Deg2Rad), _speed * Mathf.Sin (_th * Mathf.Deg2Rad), 0.0f);
				Global.m_Particle [i].transform.localScale = new Vector3 (_size*_lengthScale, _size, 1.0f);
				Global.m_Particle [i].transform.localRotation = Quaternion.Euler (0.0f, 0.0f, _th);

				// Both colliders are switched off first, so a reused slot never keeps the collider
				// from its previous shape. SQUARE keeps the root sprite it already has, while BALL
				// swaps in the ball sprite for the colour.
				Global.m_Particle [i].GetComponent<CircleCollider2D> ().enabled = false;
				Global.m_Particle [i].GetComponent<BoxCollider2D> ().enabled = false;
				if (_shape == ShootBlockScript.MissileShape.SQUARE) {
					Global.m_Particle [i].GetComponent<BoxCollider2D> ().enabled = true;
				} else if (_shape == ShootBlockScript.MissileShape.BALL) {
					Global.m_Particle [i].GetComponent<SpriteRenderer> ().sprite = Global.m_MissileSpriteBall [(int)_missileColor];
					Global.m_Particle [i].GetComponent<CircleCollider2D> ().enabled = true;
				} else {
					Global.m_Particle [i].GetComponent<SpriteRenderer> ().sprite = Global.m_MissileSpriteBall [(int)_missileColor];
					Global.m_Particle [i].GetComponent<BoxCollider2D> ().enabled = true;
				}
				Global.m_Particle[i].GetComponent<ParticleScript>().m_Alpha = 255;
				// The flag picks tag and layer; every burst helper here passes true.
				if (_collideFlag == true) {
					Global.m_Particle [i].gameObject.tag = "Particle";
					Global.m_Particle [i].gameObject.layer = LayerMask.NameToLayer ("Particle");	
				} else {
					Global.m_Particle [i].gameObject.tag = "NoCollideParticle";
					Global.m_Particle [i].gameObject.layer = LayerMask.NameToLayer ("NoCollideParticle");	
				}
                
                // Slot i draws at 20 + 2i with its children at 21 + 2i. For slot 3 that is 26 and
                // 27, so bursts layer in slot order.
                int orderForward = 20 + i * 2;//表示順がほぼ一つずれるようにする。
                Global.m_Particle[i].GetComponent<SpriteRenderer>().sortingOrder = orderForward;

                // Only direct children are visited, one level less than the missile sprites. They
                // always get the square sprite of the colour.
                foreach (Transform valueTransform in Global.m_Particle[i].transform)
                {
                    SpriteRenderer sr2 = valueTransform.GetComponent<SpriteRenderer>();
					sr2.sortingOrder = orderForward + 1;
					valueTransform.GetComponent<SpriteRenderer>().sprite = Global.m_MissileSpriteSquare[(int)_missileColor];
                }

				break;
			}
		}
	}
}
