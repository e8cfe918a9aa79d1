/*
 * Spawns enemyprefab at this object's position with a random x offset between -0.2 and 0.1, hiding
 * its own renderer so it acts as an invisible marker.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyGenerator : MonoBehaviour
{
    public GameObject enemyprefab;

    private GameObject enemy;

    public virtual void Start()
    {
        renderer.enabled = false;
    }

    public virtual void generateNewEnemy()
    {
        // No spawn while time is scaled, such as during the 0.1 slow motion HealthDisplay sets.
        if (Time.timeScale == 1)
        {
            enemy = (GameObject)Instantiate(enemyprefab, transform.position, transform.rotation);
            var position = enemy.transform.position;
            position.x = position.x + UnityEngine.Random.Range(-0.2f, 0.1f);
            enemy.transform.position = position;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
        // The interval is drawn once, an integer from 2 to 14 seconds, and kept for all later
        // spawns; the first comes after 7 seconds.
        InvokeRepeating("generateNewEnemy", 7, UnityEngine.Random.Range(2, 15));
    }
}
