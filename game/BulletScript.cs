/*
 * Flies a bullet along world z at speed units per second and destroys it after lifetime seconds,
 * or sooner if it travels too far.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BulletScript : MonoBehaviour
{
    public float speed;

    public int lifetime;

    public virtual void Start()
    {
        Destroy(gameObject, lifetime);
    }

    public virtual void Update()
    {
        var destZ = transform.position.z + speed * Time.deltaTime;
        var position = transform.position;
        position.z = destZ;
        transform.position = position;
        // Once z passes 7 the bullet is removed early, however much of its lifetime is left.
        if (transform.position.z > 7)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
