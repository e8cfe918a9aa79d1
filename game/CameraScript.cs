/*
 * Glides the camera forward along z to -0.3, then holds it there and applies a random shake
 * counted down by the static shakeAmount. Each frame with a positive count moves both the camera
 * and the GUI container by the same offset, so the HUD shakes with the view.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CameraScript : MonoBehaviour
{
    /// <summary>
    /// Static so any script can start a shake without a reference; Start resets it to zero.
    /// </summary>
    [NonSerialized]
    public static int shakeAmount;

    private Vector3 originalPosition;

    public float speed;

    public GameObject guiContainer;

    public CameraScript()
    {
        speed = 0.01f;
    }

    public virtual void Start()
    {
        originalPosition = new Vector3(0, 1.668984f, -0.3f);
        shakeAmount = 0;
        if (guiContainer == null)
        {
            guiContainer = GameObject.FindGameObjectWithTag("GUI");
        }
    }

    public virtual void animateCamera()
    {
        if (!(transform.position.z > -0.3f))
        {
            var destZ = transform.position.z + speed;
            var position = transform.position;
            position.z = destZ;
            transform.position = position;
        }
    }

    public virtual void Update()
    {
        animateCamera();
        if (shakeAmount > 0)
        {
            // Each axis offset lies within ±0.001 × shakeAmount, so a shake of 25 starts at up to
            // ±0.025 and fades as the count falls.
            var shakeBy = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)) * 0.002f * shakeAmount;
            transform.position = transform.position - shakeBy;
            guiContainer.transform.position = guiContainer.transform.position - shakeBy;
            shakeAmount--;
        }
        else
        {
            // Snapping back to originalPosition only once the glide has reached -0.3 keeps the
            // reset from cutting the approach short.
            if (transform.position.z >= -0.3f)
            {
                transform.position = originalPosition;
                guiContainer.transform.position = Vector3.zero;
            }
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
            Time.timeScale = 1;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            shakeAmount = 25;
        }
    }

    public virtual void Main()
    {
    }
}
