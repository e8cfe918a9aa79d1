/*
 * Runs the main menu. Start sets the time scale and starts ads, and Update reacts to the first
 * touch on the play and more-games buttons, tinting each red while touched and gray otherwise.
 * Releasing play shows an ad campaign, and half a second later LevelSelect swaps panels by moving
 * this object to x=1000 and the level-select GUI to x=0.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuSystemJS : MonoBehaviour
{
	public GUITexture playButton;

	public GUITexture gamesButton;

	public Transform levelSelectGUI;

	public virtual void Start()
	{
		// PlayerPlaneControl steers only while timeScale is exactly 1.
		Time.timeScale = 1;
		AdMobMyAndroidAdapter.Instance().InitAd();
	}

	public virtual void Update()
	{
		// Escape quits only while this menu is at x=0; once LevelSelect has moved it away,
		// SelectLevelSystem handles Escape instead.
		if (Input.GetKeyDown(KeyCode.Escape) && transform.position.x == 0)
		{
			Application.Quit();
		}
		if (Input.touches.Length > 0)
		{
			if (playButton.HitTest(Input.touches[0].position))
			{
				playButton.color = Color.red;
				if (Input.touches[0].phase == TouchPhase.Ended)
				{
					AdMobMyAndroidAdapter.Instance().DisplayCampaign();
					playButton.color = Color.gray;
					// Invoke looks up LevelSelect by name, so renaming that method breaks the
					// delayed swap.
					Invoke("LevelSelect", 0.5f);
				}
			}
			else
			{
				playButton.color = Color.gray;
			}
			if (gamesButton.HitTest(Input.touches[0].position))
			{
				gamesButton.color = Color.red;
				if (Input.touches[0].phase == TouchPhase.Ended)
				{
					gamesButton.color = Color.gray;
					AdMobMyAndroidAdapter.Instance().MoreGames();
				}
			}
			else
			{
				gamesButton.color = Color.gray;
			}
		}
	}

	public virtual void LevelSelect()
	{
		Vector3 position = transform.position;
		position.x = 1000;
		transform.position = position;
		Vector3 levelSelectPosition = levelSelectGUI.position;
		levelSelectPosition.x = 0;
		levelSelectGUI.position = levelSelectPosition;
	}
}
