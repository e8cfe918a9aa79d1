/*
 * Flies the player's plane. The joystick sets height, device tilt sets sideways drift, on-screen
 * buttons fire bullets and missiles, and swipes make 90-degree turns that rotate the terrain, npc
 * and sky around the starting point instead of the plane. FixedUpdate reads the fire buttons
 * first, setting bulletSide and missileSide, and then, if the chased plane is not chasing, lets a
 * swipe start a shift. Update applies height, then either advances a shift or steers by tilt, and
 * destroys the plane once health is zero or below. The static playerTransform exposes this
 * transform to other scripts.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerPlaneControl : MonoBehaviour
{
	public Camera mainCamera;

	private float movement;

	private float movementUp;

	private bool missileSide;

	private bool bulletSide;

	public GameObject bullet;

	public GameObject seeker;

	private int bulletWaitTime;

	private int bulletTime;

	private int seekerWaitTime;

	private int seekerTime;

	public AudioSource shootaudio;

	public Transform leftGunPos;

	public Transform rightGunPos;

	public GUITexture missileGUI;

	public GUIText missileCounter;

	private int missilesCount;

	public float missileWaitTime;

	public GUITexture machineGUI;

	[NonSerialized]
	public static Transform playerTransform;

	public Transform chasedAirplane;

	private float smoothVelocity;

	public Transform terrain;

	public Transform npc;

	public GameObject enemyGenerator;

	private float angle;

	private float shiftRotation;

	private bool shifting;

	private int shiftSide;

	private float rotation;

	private Vector3 rotationPoint;

	private float roll;

	public Warning warning;

	private bool barrelRoll;

	private int barrelRollSide;

	public int health;

	public int missileDamage;

	public int bulletDamage;

	public GameObject explosionPrefab;

	public GameObject shockwave;

	public GameObject smoke;

	public Transform sky;

	public bool joystickUsing;

	public Joystick joystick;

	public PlayerPlaneControl()
	{
		// The health set here is replaced by 1000 in Start.
		bulletWaitTime = 5;
		seekerWaitTime = 50;
		health = 100;
	}

	public virtual void Start()
	{
		health = 1000;
		missileDamage = 101;
		// Values scale with the scene index; at level 3, each enemy bullet does 30 damage and the
		// player gets 3 missiles.
		bulletDamage = 10 * Application.loadedLevel;
		rotationPoint = transform.position;
		seekerTime = 0;
		missilesCount = Application.loadedLevel;
		// Shows the count followed by X, for example "3X".
		missileCounter.text = RuntimeServices.op_Addition(missilesCount.ToString(), "X");
		missileWaitTime = -1;
		// Missile controls stay hidden below level 4.
		if (Application.loadedLevel < 4)
		{
			missileGUI.enabled = false;
			missileCounter.enabled = false;
		}
	}

	public virtual void Awake()
	{
		joystick = (Joystick)GameObject.Find("Joystick").GetComponent(typeof(Joystick));
		// Set in Awake, so it is ready before any script's Start runs.
		playerTransform = transform;
	}

	public virtual void FixedUpdate()
	{
		// Cleared every physics step. A touch on a fire button sets a flag again, which stops
		// DetermineShiftSide from reading that touch as a swipe.
		missileSide = false;
		bulletSide = false;
		if (Input.touches.Length > 0)
		{
			foreach (Touch finger in Input.touches)
			{
				// A missile fires only when a touch begins on the button and the button is
				// showing, so one tap fires at most once; the machine gun fires on every step that
				// a finger rests on it.
				if (finger.phase == TouchPhase.Began && missileGUI.enabled && missileGUI.HitTest(finger.position))
				{
					ShootMissile();
				}
				if (machineGUI.HitTest(finger.position))
				{
					ShootBullets();
				}
			}
		}
		if (chasedAirplane && !shifting && !chasedAirplane.GetComponent<ChasedPlaneAI>().isChasing())
		{
			DetermineShiftSide();
		}
	}

	public virtual void Update()
	{
		movement = 0;
		joystickUsing = false;
		// Dead zone of ±0.1. Height moves 0.3 units per second within 1.4 to 1.8, so a full sweep
		// takes about 1.33 seconds. While the stick is in use, swipes are ignored.
		if (!(Joystick.position.y <= 0.1f))
		{
			joystickUsing = true;
			movementUp += 0.3f * Time.deltaTime;
		}
		if (!(Joystick.position.y >= -0.1f))
		{
			joystickUsing = true;
			movementUp -= 0.3f * Time.deltaTime;
		}
		// movementUp starts at 0, so the first frame snaps the plane to 1.4.
		movementUp = Mathf.Clamp(movementUp, 1.4f, 1.8f);
		Vector3 position = transform.position;
		position.y = movementUp;
		transform.position = position;
		if (Time.timeScale == 1)
		{
			if (barrelRoll)
			{
				BarrelRoll();
			}
			if (shifting)
			{
				Shift();
			}
			else
			{
				movement = 1.5f * Input.acceleration.x * Time.deltaTime;
				Move();
			}
		}
		// The object is destroyed at the end of the frame, so the effects below can still read its
		// transform.
		if (health <= 0)
		{
			DestroyObject(gameObject);
			if (explosionPrefab != null)
			{
				Instantiate(explosionPrefab, transform.position, transform.rotation);
			}
			if (shockwave != null)
			{
				Instantiate(shockwave, transform.position, transform.rotation);
			}
			Score.score++;
			CameraScript.shakeAmount = 20;
		}
	}

	public virtual void Move()
	{
		Vector3 position = transform.position;
		position.x = transform.position.x + movement;
		transform.position = position;
		Vector3 clampedPosition = transform.position;
		// Sideways position is kept within ±0.4.
		clampedPosition.x = Mathf.Clamp(transform.position.x, -0.4f, 0.4f);
		transform.position = clampedPosition;
		if (!barrelRoll)
		{
			// Roll eases toward the x position over about a second, then gains movement×100
			// degrees; for example, a 0.02 step adds 2 degrees, and the result is capped at ±60.
			roll = Mathf.SmoothDampAngle(roll, transform.position.x, ref smoothVelocity, 1);
			roll += movement * 100;
			roll = Mathf.Clamp(roll, -60, 60);
			Vector3 euler = transform.eulerAngles;
			euler.z = roll;
			transform.eulerAngles = euler;
		}
		Quaternion cameraRotation = Camera.main.transform.rotation;
		// The camera tilts against the plane by a fifth of the plane's quaternion z component.
		cameraRotation.z = transform.rotation.z * -0.2f;
		Camera.main.transform.rotation = cameraRotation;
	}

	public virtual bool isShifting()
	{
		return shifting;
	}

	public virtual void Shift()
	{
		// rotation is ±200 degrees per second, so a 90-degree turn takes about 0.45 seconds; the
		// world turns the opposite way to the plane.
		shiftRotation += rotation * Time.deltaTime;
		if (sky)
		{
			sky.RotateAround(rotationPoint, Vector3.up, -rotation * Time.deltaTime);
		}
		terrain.RotateAround(rotationPoint, Vector3.up, -rotation * Time.deltaTime);
		npc.RotateAround(rotationPoint, Vector3.up, -rotation * Time.deltaTime);
		// Blur rises from 0 to 3 by 45 degrees and falls back to 0 by 90 degrees; for example,
		// both 30 and 60 degrees give 2.
		if (!(Mathf.Abs(shiftRotation) >= 45))
		{
			mainCamera.GetComponent<MotionBlur>().blurAmount = Mathf.Abs(shiftRotation) / 15;
		}
		else
		{
			mainCamera.GetComponent<MotionBlur>().blurAmount = 3 - (Mathf.Abs(shiftRotation) - 45) / 15;
		}
		if (!barrelRoll)
		{
			roll += rotation * Time.deltaTime;
			roll = Mathf.Clamp(roll, -60, 60);
			Vector3 euler = transform.eulerAngles;
			euler.z = -roll;
			transform.eulerAngles = euler;
			Quaternion cameraRotation = Camera.main.transform.rotation;
			cameraRotation.z = transform.rotation.z * -0.2f;
			Camera.main.transform.rotation = cameraRotation;
		}
		// The overshoot is rotated back, so the world ends exactly 90 degrees from where it
		// started; at 93 degrees, for example, a +3 correction makes the total -90.
		if (!(Mathf.Abs(shiftRotation) <= 90))
		{
			mainCamera.GetComponent<MotionBlur>().blurAmount = 0;
			if (sky)
			{
				sky.RotateAround(rotationPoint, Vector3.up, Mathf.Sign(shiftRotation) * (Mathf.Abs(shiftRotation) - 90));
			}
			terrain.RotateAround(rotationPoint, Vector3.up, Mathf.Sign(shiftRotation) * (Mathf.Abs(shiftRotation) - 90));
			npc.RotateAround(rotationPoint, Vector3.up, Mathf.Sign(shiftRotation) * (Mathf.Abs(shiftRotation) - 90));
			shiftRotation = 0;
			if (!barrelRoll)
			{
				// Shift writes -roll while Move writes +roll, so flipping the sign keeps the bank
				// angle the same when control passes back to Move.
				roll *= -1;
			}
			shifting = false;
		}
	}

	public virtual void DetermineShiftSide()
	{
		// A swipe counts only when no fire button is touched and the joystick is idle. The last
		// moving touch decides the side from the sign of its horizontal motion.
		if (!bulletSide && !missileSide && !joystickUsing && Input.touches.Length > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
				{
					shifting = true;
					shiftSide = (int)Mathf.Sign(touch.deltaPosition.x);
					rotation = shiftSide * 200;
				}
			}
		}
	}

	public virtual void DetermineBarrelRollSide()
	{
		// The vertical direction of the first moving touch picks the roll side. If the warning
		// time is up and no roll has started, the plane is killed.
		if (!bulletSide && !missileSide && Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved)
		{
			barrelRoll = true;
			barrelRollSide = (int)Mathf.Sign(Input.touches[0].deltaPosition.y);
		}
		if (warning.isTimeIsUp())
		{
			if (!barrelRoll)
			{
				health = 0;
			}
			Debug.Log("Time is up");
		}
	}

	public virtual void BarrelRoll()
	{
		// A roll spins at 200 degrees per second starting from the current bank, which can be up
		// to ±60 degrees, so it lasts roughly 1.5 to 2.1 seconds.
		roll += barrelRollSide * 200 * Time.deltaTime;
		Vector3 euler = transform.eulerAngles;
		euler.z = roll;
		transform.eulerAngles = euler;
		if (!(Mathf.Abs(roll) <= 355))
		{
			barrelRoll = false;
			roll = 0;
			Vector3 resetEuler = transform.eulerAngles;
			resetEuler.z = roll;
			transform.eulerAngles = resetEuler;
			// When the roll ends, its side is compared with the boxed direction from Warning; a
			// mismatch destroys the plane.
			if (!RuntimeServices.EqualityOperator(warning.getDirection(), barrelRollSide))
			{
				Debug.Log("Wrong side");
				health = 0;
			}
		}
	}

	public virtual void ShootBullets()
	{
		bulletSide = true;
		if (!shootaudio.isPlaying)
		{
			shootaudio.Play();
		}
		// bulletTime counts calls. With a wait of 5, a pair of bullets fires on every sixth call
		// while the button is held.
		if (bulletTime >= bulletWaitTime)
		{
			var leftBullet = (GameObject)Instantiate(bullet);
			leftBullet.transform.position = leftGunPos.position;
			var rightBullet = (GameObject)Instantiate(bullet);
			rightBullet.transform.position = rightGunPos.position;
			bulletTime = 0;
		}
		else
		{
			bulletTime++;
		}
	}

	public virtual void ShootMissile()
	{
		if (missilesCount > 0)
		{
			missileSide = true;
			// The stored purchased count goes down separately from missilesCount and never below
			// zero.
			if (PlayerPrefs.GetInt("_missile_purchased") > 0)
			{
				PlayerPrefs.SetInt("_missile_purchased", PlayerPrefs.GetInt("_missile_purchased") - 1);
			}
			missilesCount--;
			var missile = (GameObject)Instantiate(seeker);
			missile.transform.position = transform.position + new Vector3(0, -0.02f, 0.1f);
			missileGUI.enabled = false;
			missileCounter.text = RuntimeServices.op_Addition(missilesCount.ToString(), "X");
			// The button is hidden for 2 seconds, and the check in FixedUpdate requires it to be
			// showing, which spaces out missile shots.
			Invoke("EnableMissileGUI", 2);
		}
	}

	public virtual void EnableMissileGUI()
	{
		missileGUI.enabled = true;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "enemy")
		{
			// Touching an enemy sets health to -1, which destroys the plane on the next Update.
			health = -1;
		}
		if (collision.gameObject.tag == "EnemyBullet")
		{
			// At level 3 with 1000 health, 34 enemy bullet hits destroy the plane.
			health -= bulletDamage;
			if (smoke != null)
			{
				Instantiate(smoke, transform.position, transform.rotation);
			}
		}
	}
}
