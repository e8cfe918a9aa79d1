/*
 * Homing missile. Start finds the "Chased Enemy", schedules self-destruction after lifetime
 * seconds, and locks onto the nearest "enemy". Each frame it faces that target, or the chased
 * plane if the target is gone, then moves forward. On a collision it spawns smoke at the contact
 * point and destroys itself if it hit an enemy or the chased enemy.
 */
using System;
using UnityEngine;

[Serializable]
public class Seeker : MonoBehaviour
{
	public float speed;

	public int lifetime;

	public Transform smoke;

	public GameObject chasedPlane;

	public GameObject targetPlane;

	public Seeker()
	{
		speed = 0.05f;
		lifetime = 2;
	}

	public virtual void Start()
	{
		chasedPlane = GameObject.FindGameObjectWithTag("Chased Enemy");
		Destroy(gameObject, lifetime);
		targetPlane = FindClosestEnemy();
	}

	public virtual void Update()
	{
		if (targetPlane)
		{
			transform.LookAt(targetPlane.transform);
		}
		else
		{
			if (chasedPlane)
			{
				transform.LookAt(chasedPlane.transform);
			}
		}
		// The step is per frame and is not scaled by deltaTime; at 60 frames per second, 0.05
		// covers 3 units a second.
		transform.Translate(Vector3.forward * speed, Space.Self);
		// LookAt replaces the whole rotation each frame, so this adds a fixed 90-degree roll; only
		// when neither plane exists does the roll build up frame after frame.
		transform.Rotate(0, 0, 90);
	}

	public virtual GameObject GetTargetPlane()
	{
		if (!targetPlane)
		{
			return !chasedPlane ? null : chasedPlane;
		}
		return targetPlane;
	}

	public virtual GameObject FindClosestEnemy()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		GameObject bestTarget = null;
		float closestDistanceSqr = Mathf.Infinity;
		// Distances are measured from 1.5 units ahead on z.
		Vector3 origin = transform.position + new Vector3(0, 0, 1.5f);
		foreach (GameObject enemy in enemies)
		{
			Vector3 directionToTarget = enemy.transform.position - origin;
			float distanceSqrToTarget = directionToTarget.sqrMagnitude;
			// Strict less-than, so a tie keeps the first enemy found; with no enemies, the method
			// returns null.
			if (!(distanceSqrToTarget >= closestDistanceSqr))
			{
				bestTarget = enemy;
				closestDistanceSqr = distanceSqrToTarget;
			}
		}
		return bestTarget;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		Quaternion contactRotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 contactPoint = contact.point;
		if (smoke != null)
		{
			Instantiate(smoke, contactPoint, contactRotation);
		}
		if (collision.gameObject.tag == "enemy")
		{
			Destroy(gameObject);
		}
		if (collision.gameObject.tag == "Chased Enemy")
		{
			Destroy(gameObject);
		}
	}
}
