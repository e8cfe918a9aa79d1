/*
 * Adds the rounded seconds since level load to distance every frame and shows the total, while the
 * player's health is above zero.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class DistanceTravelled : MonoBehaviour
{
    public PlayerPlaneControl playerPlaneControl;

    public float distance;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (playerPlaneControl.health > 0)
        {
            // The gain grows over time: at 3.4 seconds after load, each frame adds 3.
            distance = distance + Mathf.RoundToInt(Time.timeSinceLevelLoad);
            guiText.text = "  |DISTANCE| :: " + distance;
        }
    }

    public virtual float GetDistance()
    {
        return distance;
    }

    public virtual void Main()
    {
    }
}
