/*
 * Averages a per-frame rate over each updateInterval (0.5 seconds by default) and writes it with
 * two decimals to the attached GUIText.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
    public float updateInterval;

    private float accum;

    private int frames;

    private float timeleft;

    public FramesPerSecond()
    {
        updateInterval = 0.5f;
    }

    public virtual void Start()
    {
        timeleft = updateInterval;
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds timeScale / deltaTime; at timeScale 1 with 20 ms frames that is 50, and
        // the mean of these values is what gets shown.
        accum = accum + Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0)
        {
            guiText.text = string.Empty + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public virtual void Main()
    {
    }
}
