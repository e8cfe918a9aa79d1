/*
 * Checks the player's flight in running scenes: the intro slideshow, tilt and touch steering,
 * terrain and propeller motion, the world-turning swipe with its blur, and barrel rolls judged
 * against the Warning's direction. Roll sets Input.touches itself so the public roll call can be
 * made directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	[Fact]
	public void SlideshowShowsOnTheFirstLevelOfARun()
	{
		// With intro set, _intro_displayed stays unset, so the slideshow runs with the HUD at x =
		// 1000 and the play scripts disabled.
		Play.Start("Level1", intro: true);
		Assert.Equal(1000, Play.Position("HUD").x);
		Assert.False(Play.Get<PlayerPlaneControl>("Player").enabled);
		Assert.False(Play.Get<ChasedPlaneAI>("Chased Jet").enabled);
		Assert.False(Play.Get<Warning>("Warning").enabled);
		Assert.False(Play.Get<EnemyGenerator>("Enemy Spawner").enabled);
		var image = Play.Get<GUITexture>("Intro Image");
		// Each of three taps shows the next image; the fourth closes the slideshow, puts the HUD
		// back at 0 and stores _intro_displayed as 1.
		for (int i = 1; i <= 3; i++)
		{
			Play.Run("touch Ended 730 430; frames 1");
			Assert.Equal("Intro " + i, image.texture.name);
		}
		Play.Run("touch Ended 730 430; frames 1");
		Assert.Equal(0, Play.Position("HUD").x);
		Assert.True(Play.Get<PlayerPlaneControl>("Player").enabled);
		Assert.False(image.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("_intro_displayed"));

		// Host.Start, unlike Play.Start, keeps PlayerPrefs, so the stored flag carries into Level2
		// and the slideshow is skipped.
		Host.Start("Level2");
		Play.Run("frames 1");
		Assert.Equal(0, Play.Position("HUD").x);
		Assert.False(Play.Get<GUITexture>("Next").enabled);
	}

	[Fact]
	public void TiltJoystickTerrainPropellerAndCameraMove()
	{
		Play.Start("Level1");
		Transform tile = GameObject.Find("Terrain 1").transform, propeller = GameObject.Find("Propeller").transform;
		float spin = propeller.eulerAngles.z;
		Play.Run("tilt 1; frames 30");
		Assert.Equal(0.4f, Play.Position("Player").x, 3);
		float bank = Play.Get<Transform>("Player").eulerAngles.z;
		Assert.InRange(bank, 1, 60);
		Assert.NotEqual(spin, propeller.eulerAngles.z);
		Assert.Equal(1.4f, Play.Position("Player").y, 3);
		// With tilt back at 0, a held touch raises the player from 1.4 to about 1.7 in 60 frames,
		// and it stops at 1.8; a lower touch brings it down again.
		Play.Run("tilt 0; touch Stationary 100 140; frames 60");
		Assert.InRange(Play.Position("Player").y, 1.69f, 1.71f);
		Play.Run("touch Stationary 100 140; frames 60");
		Assert.Equal(1.8f, Play.Position("Player").y, 3);
		Play.Run("touch Stationary 100 30; frames 30");
		Assert.InRange(Play.Position("Player").y, 1.64f, 1.66f);
		Assert.Equal(-0.3f, Play.Position("Main Camera").z, 3);
		// The tile moves 5 units per second toward negative z, so its z equals -5 times the time
		// since load.
		Assert.Equal(-5f * Time.timeSinceLevelLoad, tile.position.z, 1);
	}

	[Fact]
	public void SwipeTurnsTheWorldAQuarterAroundThePlane()
	{
		Play.Start("Level1");
		var blur = Play.Get<MotionBlur>("Main Camera");
		float most = 0;
		Play.Run("touch Moved 400 300 50 10; frames 1");
		for (int i = 0; i < 40; i++)
		{
			Play.Run("frames 1");
			most = System.Math.Max(most, blur.blurAmount);
		}
		Assert.InRange(most, 2.8f, 3);
		Assert.Equal(0, blur.blurAmount);
		Assert.Equal(270, Play.Get<Transform>("npc").eulerAngles.y, 3);
		Assert.Equal(270, Play.Get<Transform>("terrain").eulerAngles.y, 3);
		Assert.InRange(Play.Position("Chased Jet").x, -3.4f, -2.6f);
	}

	/// <summary>Makes the public call during an up or down swipe, as nothing in the scripts does.</summary>
	static PlayerPlaneControl Roll(int side)
	{
		var player = Play.Get<PlayerPlaneControl>("Player");
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, 20 * side) } };
		player.DetermineBarrelRollSide();
		return player;
	}

	[Fact]
	public void BarrelRollTurnsAFullCircleAndTimeUpDestroys()
	{
		Play.Start("Level1");
		var warning = Play.Get<Warning>("Warning");
		int side = (int)warning.getDirection();
		PlayerPlaneControl player = Roll(side);
		Play.Run("frames 60");
		// For side 1 the bank after 60 frames is 200 degrees, and for side -1 it is (360 - 200) %
		// 360 = 160; by frame 110 the roll has closed the full circle.
		Assert.Equal((360 + 200 * side) % 360, player.transform.eulerAngles.z, 1);
		Play.Run("frames 50");
		float z = player.transform.eulerAngles.z;
		Assert.True(z < 0.01f || z > 359.99f);
		Assert.True(player);

		warning.timeIsUp = true;
		Input.touches = new Touch[0];
		player.DetermineBarrelRollSide();
		Play.Run("frames 1");
		Assert.False(player);
	}

	[Fact]
	public void BarrelRollAgainstTheWarningDestroysThePlane()
	{
		Play.Start("Level1");
		PlayerPlaneControl player = Roll(-(int)Play.Get<Warning>("Warning").getDirection());
		Assert.Contains("Wrong side", Play.Run("frames 110"));
		Assert.False(player);
	}
}
