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
        // Spins 1500 degrees per second around z.
        var num = transform.eulerAngles.z - (1500 * Time.deltaTime);
        var eulerAngles = transform.eulerAngles;
        eulerAngles.z = num;
        transform.eulerAngles = eulerAngles;
    }

    public virtual void Main()
    {
    }
}
