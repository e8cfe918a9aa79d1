/*
 * Flies an enemy plane along world +z, easing to the player's height, banking and yawing with the
 * player's x, and firing from two guns on a timer. Player bullets and seekers lower its health.
 * Once health drops below zero it explodes and adds one to Score.score. Passing z 0 removes it
 * without scoring.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyPlaneAI : MonoBehaviour
{
    public GameObject bullet;

    public Transform playerTrans;

    public Transform leftGunPosition;

    public Transform rightGunPosition;

    public GameObject explosionPrefab;

    public GameObject shockwave;

    public GameObject smoke;

    private float yVelocity;

    private int health;

    private int missileDamage;

    private int bulletDamage;

    public virtual void Start()
    {
        // Scene 3 gives 60 health, so 16 bullets at 4 each bring it below zero, while one seeker's
        // 101 does so in any scene up to 5.
        health = 20 * Application.loadedLevel;
        missileDamage = 101;
        bulletDamage = 4;
        // Unassigned gun points fall back to child transforms named "Left Gun" and "Right Gun".
        if (!leftGunPosition)
        {
            leftGunPosition = transform.FindChild("Left Gun");
        }
        if (!rightGunPosition)
        {
            rightGunPosition = transform.FindChild("Right Gun");
        }
    }

    public virtual void Update()
    {
        // Moves along world +z at 1.5 units per second, whatever way the plane faces.
        transform.Translate(Vector3.forward * (Time.deltaTime * 1.5f), Space.World);
        if (PlayerPlaneControl.playerTransform != null)
        {
            playerTrans = PlayerPlaneControl.playerTransform;
            var position = transform.position;
            // SmoothDamp with a one-second smooth time eases the height toward the player's.
            position.y = Mathf.SmoothDamp(transform.position.y, playerTrans.position.y, ref yVelocity, 1);
            transform.position = position;
            // Banks 20 degrees per unit of player x, so x 0.5 gives a 10 degree bank.
            var bank = playerTrans.position.x * 20;
            var rotation = transform.rotation;
            var eulerAngles = rotation.eulerAngles;
            eulerAngles.z = bank;
            rotation.eulerAngles = eulerAngles;
            transform.rotation = rotation;
            // Yaw changes every frame by 0.15 × player x degrees, so it keeps turning while the
            // player stays off centre.
            var y = transform.rotation.eulerAngles.y - (playerTrans.position.x * 0.15f);
            var yawRotation = transform.rotation;
            var yawAngles = yawRotation.eulerAngles;
            yawAngles.y = y;
            yawRotation.eulerAngles = yawAngles;
            transform.rotation = yawRotation;
        }
        if (transform.position.z < 0)
        {
            Destroy(gameObject);
        }
        // Strictly below zero, so a plane at exactly zero health stays alive.
        if (health < 0)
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
    }

    /// <summary>
    /// Each bullet spawns at its gun point with the plane's rotation, then turns to face the
    /// player's transform.
    /// </summary>
    public virtual void shoot()
    {
        var leftBullet = (GameObject)Instantiate(bullet);
        leftBullet.transform.position = leftGunPosition.position;
        leftBullet.transform.rotation = transform.rotation;
        var rightBullet = (GameObject)Instantiate(bullet);
        rightBullet.transform.position = rightGunPosition.position;
        rightBullet.transform.rotation = transform.rotation;
        rightBullet.transform.LookAt(PlayerPlaneControl.playerTransform);
        leftBullet.transform.LookAt(PlayerPlaneControl.playerTransform);
    }

    /// <summary>
    /// Both kinds of hit destroy the projectile; bullets leave smoke where the bullet was, and
    /// seekers leave an explosion at the plane.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlayerBullet")
        {
            if (smoke != null)
            {
                Instantiate(smoke, collision.gameObject.transform.position, collision.gameObject.transform.rotation);
            }
            Destroy(collision.gameObject);
            health -= bulletDamage;
        }
        if (collision.gameObject.tag == "seeker")
        {
            if (explosionPrefab != null)
            {
                Instantiate(explosionPrefab, transform.position, transform.rotation);
            }
            Destroy(collision.gameObject);
            health -= missileDamage;
        }
    }

    public virtual void Main()
    {
        // When Main runs, fires at once and then every 1.5 seconds.
        InvokeRepeating("shoot", 0, 1.5f);
    }
}
