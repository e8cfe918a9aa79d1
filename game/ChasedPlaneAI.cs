/*
 * Flies the chased jet in front of the main airplane. Update runs Move while move is set and Shift
 * while shift is set, then isFollowing. Move sways the jet sideways and, when the timers allow,
 * hands over to Shift. Shift swings the jet 90 degrees around a pivot and sets shifted, which
 * keeps a side warning showing until isFollowing finds both jets facing the same way and turns
 * move back on. Vertical bobbing runs every frame on its own, and health falls through collisions;
 * other scripts read the public health field.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ChasedPlaneAI : MonoBehaviour
{
    public Transform mainAirplane;

    public Transform chasedAirplane;

    private Vector3 right;

    /// <summary>
    /// Pivot for Shift's turn, taken from the main airplane's parent in Start.
    /// </summary>
    private Vector3 rotationPoint;

    private float movement;

    private float rotation;

    /// <summary>
    /// Degrees turned so far in the current shift; reset to zero once past 90.
    /// </summary>
    private float shiftRotation;

    private float smoothVelocity;

    /// <summary>
    /// Either 1 or -1; Move flips it on each move timer, and it sets the sign of both the sway and
    /// the turn.
    /// </summary>
    private int direction;

    /// <summary>
    /// 1 climbs, -1 descends, 0 holds still until ChangeDirection picks a new sign.
    /// </summary>
    private int verticalDirection;

    private int side;

    private float timeMoveCounter;

    private float timeShiftCounter;

    private float timeForMove;

    private float timeForShift;

    private float countdown;

    public float roll;

    private bool move;

    private bool shift;

    private bool shifted;

    public Warning warning;

    public int health;

    public int missileDamage;

    public int bulletDamage;

    public GameObject explosionPrefab;

    public GameObject shockwave;

    public GameObject smoke;

    public ChasedPlaneAI()
    {
        direction = 1;
        verticalDirection = 1;
        countdown = 4.01f;
    }

    public virtual void Start()
    {
        move = true;
        shift = false;
        if (mainAirplane)
        {
            // Integer arguments select Range's int overload, which excludes the maximum, so
            // timeForMove is 1 or 2 seconds and timeForShift 5 to 9.
            timeForMove = UnityEngine.Random.Range(1, 3);
            timeForShift = UnityEngine.Random.Range(5, 10);
            rotationPoint = mainAirplane.parent.position;
        }
        health = 100;
        // Scenes above 2 scale health by the scene index: scene 3 gives 150 and scene 4 gives 200.
        if (Application.loadedLevel > 2)
        {
            health = Application.loadedLevel * 50;
        }
        missileDamage = 20;
        bulletDamage = 1;
    }

    public virtual void Update()
    {
        if (health > 0)
        {
            if (mainAirplane && chasedAirplane)
            {
                if (move)
                {
                    Move();
                }
                if (shift)
                {
                    Shift();
                }
                isFollowing();
            }
        }
        else
        {
            if (explosionPrefab != null)
            {
                Instantiate(explosionPrefab, transform.position, transform.rotation);
            }
            if (shockwave != null)
            {
                Instantiate(shockwave, transform.position, transform.rotation);
            }
            Destroy(gameObject);
			Score.score++;
        }
        // Bobbing continues regardless of health and of the move or shift state.
        if (verticalDirection == 1)
        {
            MoveUp();
        }
        if (verticalDirection == -1)
        {
            MoveDown();
        }
    }

    public virtual void ChangeDirection()
    {
        // Mathf.Sign returns 1 for zero, so the result is always 1 or -1, never 0.
        verticalDirection = (int)Mathf.Sign(UnityEngine.Random.Range(-1f, 1f));
    }

    public virtual void MoveUp()
    {
        var position = transform.position;
        // Lerp by deltaTime covers only that fraction of the gap each frame, so y approaches 1.8
        // without reaching it and the check stops at 1.75.
        position.y = Mathf.Lerp(transform.position.y, 1.8f, Time.deltaTime);
        transform.position = position;
        if (transform.position.y > 1.75f)
        {
            // Setting 0 stops further MoveUp calls, so ChangeDirection is scheduled once and
            // resumes motion five seconds later.
            verticalDirection = 0;
            Invoke("ChangeDirection", 5);
        }
    }

    public virtual void MoveDown()
    {
        var position = transform.position;
        position.y = Mathf.Lerp(transform.position.y, 1.4f, Time.deltaTime);
        transform.position = position;
        if (transform.position.y < 1.45f)
        {
            verticalDirection = 0;
            Invoke("ChangeDirection", 5);
        }
    }

    public virtual void Move()
    {
        // Both timers advance during the sway; the shift timer also advances inside Shift.
        timeMoveCounter = timeMoveCounter + Time.deltaTime;
        timeShiftCounter = timeShiftCounter + Time.deltaTime;
        if (timeMoveCounter > timeForMove)
        {
            shift = false;
            move = true;
            // The sway reverses, with a new timeForMove of 1 or 2 seconds and timeForShift of 8 to
            // 14.
            direction = direction * -1;
            timeMoveCounter = 0;
            timeForMove = UnityEngine.Random.Range(1, 3);
            timeForShift = UnityEngine.Random.Range(8, 15);
        }
        movement = direction * Time.deltaTime;
        // right is horizontal and perpendicular to the jet's heading, so the sway is sideways
        // relative to where it faces.
        right = Vector3.Cross(Vector3.up, chasedAirplane.forward);
        chasedAirplane.position = chasedAirplane.position + right * 0.5f * movement;
        // If this object's x lies beyond ±0.38 after the step, the step is undone.
        if (Mathf.Abs(transform.position.x) > 0.38f)
        {
            chasedAirplane.position = chasedAirplane.position - right * 0.5f * movement;
        }
        // A shift starts only near the centre, after timeForShift seconds, and while no warning is
        // showing.
        if ((Mathf.Abs(transform.position.x) < 0.1f) && (timeShiftCounter > timeForShift) && (!warning.isWarning()))
        {
            timeShiftCounter = 0;
            countdown = 1.51f;
            shift = true;
            move = false;
        }
        // Roll gains 90 degrees per second of sway, clamped to ±45; at 60 fps one frame adds 1.5
        // degrees.
        roll = roll + movement * 90;
        roll = Mathf.Clamp(roll, -45, 45);
		var eulerAngles = chasedAirplane.eulerAngles;
		eulerAngles.z = roll;
		chasedAirplane.eulerAngles = eulerAngles;
    }

    public virtual void Shift()
    {
        timeShiftCounter += Time.deltaTime;
        // Turns at 100 degrees per second, in the sign of direction.
        rotation = direction * Time.deltaTime * 100;
        shiftRotation += rotation;
        chasedAirplane.RotateAround(rotationPoint, Vector3.up, (-rotation));
        roll = roll + rotation;
        roll = Mathf.Clamp(roll, -45, 45);
        var eulerAngles = chasedAirplane.eulerAngles;
        eulerAngles.z = roll;
        chasedAirplane.eulerAngles = eulerAngles;
        // The overshoot is rotated back so the total turn is exactly 90: after 92 degrees a 2
        // degree correction is applied.
        if (Mathf.Abs(shiftRotation) > 90)
        {
            chasedAirplane.RotateAround(rotationPoint, Vector3.up, (Mathf.Sign(shiftRotation) * (Mathf.Abs(shiftRotation) - 90)));
            shiftRotation = 0;
            shift = false;
            shifted = true;
            timeShiftCounter = 0;
            timeForMove = UnityEngine.Random.Range(1, 3);
            timeForShift = 10;
            // side keeps the turn's direction so isFollowing shows the warning on the matching
            // side.
            side = direction;
        }
    }

    public virtual void isFollowing()
    {
        if (shifted)
        {
            if (side > 0)
            {
                warning.WarningLeft();
            }
            if (side < 0)
            {
                warning.WarningRight();
            }
            countdown -= Time.deltaTime;
            // An angle under 10 degrees between the forward vectors ends the chase phase and
            // resumes swaying.
            if (Mathf.Abs(Vector3.Angle(mainAirplane.forward, chasedAirplane.forward)) < 10)
            {
                shifted = false;
                move = true;
                warning.DisableWarning();
            }
        }
    }

    /// <summary>
    /// Becomes negative once the shift counter passes its target.
    /// </summary>
    public virtual float RemainingTimeForNextShift()
    {
        return timeForShift - timeShiftCounter;
    }

    public virtual bool isShifting()
    {
        return shift;
    }

    public virtual bool isChasing()
    {
        return shifted;
    }

    /// <summary>
    /// A seeker hit removes missileDamage (20) and sets an 8-frame camera shake; a player bullet
    /// removes 1 and spawns smoke here.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "seeker")
        {
            health -= missileDamage;
            if (explosionPrefab != null)
            {
                Instantiate(explosionPrefab, transform.position, transform.rotation);
            }
            CameraScript.shakeAmount = 8;
        }
        if (collision.gameObject.tag == "PlayerBullet")
        {
            health -= bulletDamage;
            if (smoke != null)
            {
                Instantiate(smoke, transform.position, transform.rotation);
            }
        }
    }

    public virtual void Main()
    {
    }
}
