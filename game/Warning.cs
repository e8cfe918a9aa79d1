/*
 * Picks a random warning time and a left or right direction at start, and offers calls to show or
 * hide the arrow textures. PlayerPlaneControl reads the direction through getDirection to check
 * which way the barrel roll went, and reads timeIsUp through isTimeIsUp.
 */
using System;
using UnityEngine;

[Serializable]
public class Warning : MonoBehaviour
{
	public GUITexture warningSign;

	private int arrowTextureNumber;

	public Texture[] arrowTextures;

	public GUITexture warningArrow;

	public GUITexture warningArrowLeft;

	public GUITexture warningArrowRight;

	private float warningRandomTime;

	private float warningShowTime;

	private float warningRightShowTime;

	private float warningLeftShowTime;

	private bool warning;

	private object direction;

	public ChasedPlaneAI chasedPlane;

	public bool timeIsUp;

	public Warning()
	{
		warningShowTime = 2.0f;
		warningRightShowTime = 2.0f;
		warningLeftShowTime = 2.0f;
	}

	public virtual void Start()
	{
		// The int overload returns a whole number from 10 to 14.
		warningRandomTime = UnityEngine.Random.Range(10, 15);
		// Truncation gives 0 or 1; 1 maps to -1 and 0 maps to +1, stored as a boxed int.
		arrowTextureNumber = (int)UnityEngine.Random.RandomRange(0, 1.99f);
		if (arrowTextureNumber == 1)
		{
			direction = -1;
		}
		if (arrowTextureNumber == 0)
		{
			direction = 1;
		}
	}

	public virtual void WarningLeft()
	{
		warningArrowLeft.enabled = true;
	}

	public virtual void WarningRight()
	{
		warningArrowRight.enabled = true;
	}

	public virtual void DisableWarning()
	{
		warningArrowLeft.enabled = false;
		warningArrowRight.enabled = false;
	}

	public virtual bool isTimeIsUp()
	{
		return timeIsUp;
	}

	public virtual bool isWarning()
	{
		return warning;
	}

	public virtual object getDirection()
	{
		return direction;
	}
}
