/*
 * Spins the object about its z axis at 1500 degrees per second, which is 25 degrees per frame at
 * 60 fps.
 */
using System;
using UnityEngine;

[Serializable]
public class Helix : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        var z = transform.eulerAngles.z - (1500 * Time.deltaTime);
        var eulerAngles = transform.eulerAngles;
        eulerAngles.z = z;
        transform.eulerAngles = eulerAngles;
    }

    public virtual void Main()
    {
    }
}
