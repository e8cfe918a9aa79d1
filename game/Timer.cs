/*
 * Runs a 120-second countdown, shown as rounded whole seconds, that keeps ticking only while the
 * chased plane's health is above zero. When the time goes negative, it sets the player's health to
 * 0, and PlayerPlaneControl then destroys the plane. If the references are not set in the
 * inspector, it finds them by tag, and it picks a smaller font for screens under 480 pixels tall.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	public ChasedPlaneAI chasedPlaneAI;

	public PlayerPlaneControl playerPlaneControl;

	public float time;

	public Font font24;

	public Font font36;

	public virtual void Start()
	{
		time = 120.0f;
		if (!playerPlaneControl)
		{
			playerPlaneControl = (PlayerPlaneControl)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(PlayerPlaneControl));
		}
		if (!chasedPlaneAI)
		{
			chasedPlaneAI = (ChasedPlaneAI)GameObject.FindGameObjectWithTag("Chased Enemy").GetComponent(typeof(ChasedPlaneAI));
		}
		if (Screen.height < 480)
		{
			GetComponent<GUIText>().font = font24;
		}
		else
		{
			GetComponent<GUIText>().font = font36;
		}
	}

	public virtual void Update()
	{
		if (chasedPlaneAI.health > 0)
		{
			time -= Time.deltaTime;
			GetComponent<GUIText>().text = RuntimeServices.op_Addition("Time Left: ", Mathf.RoundToInt(time).ToString());
		}
		// This is checked even after the chased plane dies, but by then time has stopped falling.
		if (!(time >= 0))
		{
			playerPlaneControl.health = 0;
		}
	}
}
