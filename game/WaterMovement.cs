/*
 * Scrolls the material's main texture diagonally at 0.15 × speed units per second of game time,
 * and sets its tiling to waveScale on both axes each frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;

    public float alpha;

    public float waveScale;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        var offset = Time.time * speed * 0.15f;
        gameObject.renderer.material.mainTextureOffset = new Vector2(offset, offset);
        gameObject.renderer.material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

    public virtual void Main()
    {
    }
}
