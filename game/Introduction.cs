/*
 * Runs a one-time tutorial slideshow the first time a level starts, and holds back gameplay until
 * the player taps through it. Start checks a PlayerPrefs key. If the key is missing, it disables
 * the warning, chased plane, enemy generator and player control scripts, and sizes the image and
 * the next button to the screen. Update counts releases on the next button. The fourth release
 * turns everything back on, hides the intro, disables this script and stores the key, so later
 * starts skip straight to the else branch.
 */
using System;
using UnityEngine;

[Serializable]
public class Introduction : MonoBehaviour
{
	public Warning warning;

	public ChasedPlaneAI chasedPlane;

	public EnemyGenerator enemyGenerator;

	public PlayerPlaneControl playerPlaneControl;

	public GUITexture nextButton;

	public GUITexture introImage;

	public Texture[] images;

	private int nextCounter;

	public virtual void Start()
	{
		if (!PlayerPrefs.HasKey("_intro_displayed"))
		{
			// While the intro runs, this object sits at x=1000; it is returned to x=0 on the
			// fourth tap.
			Vector3 position = transform.position;
			position.x = 1000;
			transform.position = position;
			warning.enabled = false;
			chasedPlane.enabled = false;
			enemyGenerator.enabled = false;
			playerPlaneControl.enabled = false;
			nextCounter = 0;
			// pixelInset is a struct, so each change is copied out, edited and written back.
			Rect imageInset = introImage.pixelInset;
			imageInset.width = Screen.width;
			introImage.pixelInset = imageInset;
			imageInset = introImage.pixelInset;
			imageInset.height = Screen.height;
			introImage.pixelInset = imageInset;
			Rect buttonInset = nextButton.pixelInset;
			// Integer division sizes the button from the screen; for example, 800x480 gives a
			// 100x48 button.
			buttonInset.width = Screen.width / 8;
			nextButton.pixelInset = buttonInset;
			buttonInset = nextButton.pixelInset;
			buttonInset.height = Screen.height / 10;
			nextButton.pixelInset = buttonInset;
		}
		else
		{
			nextButton.enabled = false;
			introImage.enabled = false;
		}
	}

	public virtual void Update()
	{
		if (Input.touches.Length > 0 && nextButton.HitTest(Input.touches[0].position))
		{
			nextButton.color = Color.red;
			if (Input.touches[0].phase == TouchPhase.Ended)
			{
				nextButton.color = Color.gray;
				nextCounter++;
				// Taps one to three show images[1] to images[3], so images needs at least four
				// entries.
				if (nextCounter == 4)
				{
					Vector3 position = transform.position;
					position.x = 0;
					transform.position = position;
					warning.enabled = true;
					chasedPlane.enabled = true;
					enemyGenerator.enabled = true;
					playerPlaneControl.enabled = true;
					nextButton.enabled = false;
					introImage.enabled = false;
					// Disabling this component stops Update, so no further taps are counted.
					enabled = false;
					PlayerPrefs.SetInt("_intro_displayed", 1);
				}
				else
				{
					introImage.texture = images[nextCounter];
				}
			}
		}
	}
}
