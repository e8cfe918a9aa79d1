/*
 * Level-select panel. It starts off screen at x=1000, reads the unlocked count (which defaults to
 * 1) and enables that many buttons. A touch tints a button red, and release shows an ad and loads
 * the scene one past the button's index. Escape moves the panel off screen and brings the main
 * menu back to x=0.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectLevelSystem : MonoBehaviour
{
	public GUITexture[] levelSelect;

	public Texture[] levelsTexture;

	private int unlocked;

	public Transform mainMenuGUI;

	public virtual void Start()
	{
		Vector3 position = transform.position;
		position.x = 1000;
		transform.position = position;
		if (!PlayerPrefs.HasKey("_unlocked_levels"))
		{
			PlayerPrefs.SetInt("_unlocked_levels", 1);
		}
		unlocked = PlayerPrefs.GetInt("_unlocked_levels");
		// The stored count must not exceed the length of levelSelect.
		for (var i = 0; i < unlocked; i++)
		{
			levelSelect[i].enabled = true;
		}
	}

	public virtual void Update()
	{
		if (Input.touches.Length > 0)
		{
			for (var i = 0; i < unlocked; i++)
			{
				if (levelSelect[i].HitTest(Input.touches[0].position))
				{
					levelSelect[i].color = Color.red;
					if (Input.touches[0].phase == TouchPhase.Ended)
					{
						AdMobMyAndroidAdapter.Instance().DisplayCampaign();
						levelSelect[i].color = Color.gray;
						// Button 0 loads scene 1; other scripts derive damage, missiles and the
						// score key from this scene index.
						Application.LoadLevel(i + 1);
					}
				}
				else
				{
					levelSelect[i].color = Color.gray;
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Vector3 position = transform.position;
			position.x = 1000;
			transform.position = position;
			Vector3 menuPosition = mainMenuGUI.position;
			menuPosition.x = 0;
			mainMenuGUI.position = menuPosition;
		}
	}
}
