/*
 * Scrolls a terrain tile toward -z at 5 units a second. Tiles wrap by three lengths, so three
 * tiles of length 50 cycle endlessly. Wrapping pauses during a player shift, while Shift rotates
 * the terrain.
 */
using System;
using UnityEngine;

[Serializable]
public class Terrian : MonoBehaviour
{
	public PlayerPlaneControl playerPlaneControl;

	public int length;

	private bool xShifted;

	public virtual void Start()
	{
		// This replaces any length set in the inspector.
		length = 50;
		xShifted = false;
	}

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.z = transform.position.z - 5 * Time.deltaTime;
		transform.position = position;
		if (!playerPlaneControl.isShifting())
		{
			// With length 50, a tile that passes -50 jumps forward 150; for example, -50.1 becomes
			// 99.9.
			if (!(transform.position.z >= -length))
			{
				Vector3 wrapZ = transform.position;
				wrapZ.z = transform.position.z + 3 * length;
				transform.position = wrapZ;
			}
			// A tile that passes x=-85 jumps 150 to the right, and one that passes 85 jumps 150 to
			// the left.
			if (!(transform.position.x >= -85))
			{
				Vector3 wrapLeft = transform.position;
				wrapLeft.x = transform.position.x + 3 * length;
				transform.position = wrapLeft;
				xShifted = true;
			}
			if (!(transform.position.x <= 85))
			{
				Vector3 wrapRight = transform.position;
				wrapRight.x = transform.position.x - 3 * length;
				transform.position = wrapRight;
				xShifted = true;
			}
		}
		else
		{
			xShifted = true;
		}
	}
}
