/*
 * Drives one ball hanging from a rope. Main, when run, schedules CheckPos every second after two
 * seconds and Begin after half a second. Begin launches the ball sideways at a speed raised by the
 * stored extra-ball count. Drop detaches the rope and starts a 30-second timeout. Hit runs once
 * per ball: it clears the extra balls, spawns an explosion, destroys the ball and rope, and asks
 * the parent engine for a new ball.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
	private Component Hj;

	private TrailRenderer Tr;

	private MeshRenderer Mr;

	private Rigidbody Rb;

	private int Selected;

	private bool Hited;

	private int ExtraBalls;

	private GameObject Bonus;

	private Vector3 LastPos;

	public GameObject Rope;

	public GameObject Fx_Destroy;

	public GameObject Fx_Pos;

	private GameObject Fx_Explosion;

	public GameObject Engine;

	public GameObject CameraTarget;

	public Texture[] Textures;

	public Material MainMat;

	public float Angle;

	public int Turns;

	public Ball()
	{
		Angle = 20;
	}

	/// <summary>
	/// Every quarter second this re-enables the trail, cuts any trail time above 0.05 to one
	/// percent of itself, and records the ball's position for CheckPos.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		Tr = GetComponent<TrailRenderer>();
		Mr = GetComponent<MeshRenderer>();
		Rb = GetComponent<Rigidbody>();
		Hj = GetComponent<HingeJoint>();
		for (; ; )
		{
			Tr.enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.25f);
			if (Tr.time > 0.05f)
			{
				Tr.time *= 0.01f;
			}
			LastPos = transform.position;
		}
	}

	public virtual void OnEnable()
	{
		// The parent is cached here because Hit sends MakeBall and RestartObstacles to it.
		Engine = transform.parent.gameObject;
	}

	public virtual void OnDisable()
	{
		// When the stored pol1 choice is 2, the shared material gets a random texture from indices
		// 0 to 14, because the integer Random.Range excludes its maximum.
		Selected = PlayerPrefs.GetInt("pol1", 0);
		if (Selected == 2)
		{
			MainMat.SetTexture("_MainTex", Textures[Random.Range(0, 15)]);
		}
	}

	public virtual void CheckPos()
	{
		// The ball counts as stuck when its height matches the last recorded one and its
		// horizontal speed is below 0.2. Start also refreshes LastPos every quarter second.
		if (transform.position.y == LastPos.y)
		{
			if (Mathf.Abs(Rb.velocity.x) < 0.2f)
			{
				Hit();
				return;
			}
		}
		LastPos.y = transform.position.y;
	}

	public virtual void Drop()
	{
		StartCoroutine(DestroyMe());
		Rope.SendMessage("Detach");
		if (Hj)
		{
			Destroy(Hj);
		}
	}

	public virtual void Hit()
	{
		if (!Hited)
		{
			Hited = true;
			CameraTarget.SendMessage("LightBall", false);
			Camera.main.SendMessage("Shake");
			PlayerPrefs.SetInt("ExtraBalls", 0);
			Fx_Explosion = (GameObject)Instantiate(Fx_Destroy, Fx_Pos.transform.position, Fx_Pos.transform.rotation);
			Fx_Explosion.active = true;
			Fx_Explosion.transform.parent = null;
			Target();
			Engine.SendMessage("MakeBall");
			Engine.SendMessage("RestartObstacles");
		}
	}

	public virtual void Begin()
	{
		ExtraBalls = PlayerPrefs.GetInt("ExtraBalls", 0);
		Mr.enabled = true;
		Push(ExtraBalls);
	}

	public virtual void Push(float Value)
	{
		// Speed factor 1 + (0.25 + n/50)·n: with 0 extra balls x velocity is 11, and with 2 the
		// factor is 1.58, giving about 17.4.
		Value = 1 + (0.25f + Value / 50) * Value;
		Vector3 Velocity = Rb.velocity;
		Velocity.x = 11 * Value;
		Rb.velocity = Velocity;
	}

	public virtual System.Collections.IEnumerator DestroyMe()
	{
		yield return new UnityEngine.WaitForSeconds(30);
		if (gameObject)
		{
			Hit();
		}
	}

	public virtual void Target()
	{
		Destroy(Rope.gameObject);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
		InvokeRepeating("CheckPos", 2, 1);
		Invoke("Begin", 0.5f);
	}
}
