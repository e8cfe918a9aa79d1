/*
 * Moves the enemy bullet toward negative world z at 5 units per second, whatever its rotation, and
 * destroys it once z drops below 0.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyBullet : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        var destZ = transform.position.z - Time.deltaTime * 5;
        var position = transform.position;
        position.z = destZ;
        transform.position = position;
        if (transform.position.z < 0)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
