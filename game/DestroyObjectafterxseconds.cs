/*
 * Removes its object six seconds after Start; when Main runs, it also jolts the object every 0.1
 * seconds from three seconds on.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DestroyObjectafterxseconds : MonoBehaviour
{
    public virtual void Start()
    {
        Destroy(gameObject, 6);
    }

    public virtual void shake()
    {
        // Each jolt moves the object by up to ±0.025 on each axis.
        var shakeAmt = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)) * 0.002f * 25;
        transform.position = transform.position - shakeAmt;
    }

    public virtual void Main()
    {
        InvokeRepeating("shake", 3, 0.1f);
    }
}
