/*
 * Checks what a level shows and how a round ends: HUD texts and health bars, the player's end with
 * its two buttons, the delay before the next level, camera shake, explosions, water and the
 * banner. Buttons lists the labels of the host's buttons in order, for comparison with fixed
 * lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static string[] Buttons() => Engine.Buttons.Select(b => b.label).ToArray();

	[Fact]
	public void HudShowsScoreDistanceLevelRateTimeAndHealth()
	{
		Play.Start("Level3");
		Play.Run("frames 59");
		Assert.Equal("  |Destroyed| :: 0", Play.Get<GUIText>("Score").text);
		Assert.Equal("  |Level| :: 03", Play.Get<GUIText>("Level").text);
		// At a fixed 1/60 s frame the rate reads exactly 60.00, and one second in, the timer shows
		// 119.
		Assert.Equal("60.00", Play.Get<GUIText>("Frames Per Second").text);
		Assert.Equal("Time Left: 119", Play.Get<GUIText>("Timer").text);
		var timer = Play.Get<Timer>("Timer");
		Assert.Same(timer.font36, timer.guiText.font);
		string distance = Play.Get<GUIText>("Distance").text;
		Play.Run("frames 1");
		Assert.NotEqual(distance, Play.Get<GUIText>("Distance").text);
		Assert.StartsWith("  |DISTANCE| :: ", distance);

		var player = Play.Get<PlayerPlaneControl>("Player");
		player.health = 500;
		Play.Run("frames 1");
		// At 500 health the player's bar is 100 pixels wide; the jet's bar is 150 wide and sits
		// centred 10 pixels above the jet's screen point, within two pixels.
		Assert.Equal(100, Play.Get<GUITexture>("Player Health").pixelInset.width);
		Rect jetBar = Play.Get<GUITexture>("Chased Jet Health").pixelInset;
		Vector3 jet = Camera.main.WorldToScreenPoint(Play.Position("Chased Jet"));
		Assert.Equal(150, jetBar.width);
		Assert.InRange(jetBar.x - (jet.x - 75), -2, 2);
		Assert.InRange(jetBar.y - (jet.y + 10), -2, 2);

		timer.time = 0.01f;
		Play.Run("frames 2");
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void PlayerEndOffersReplayAndMainMenu()
	{
		Play.Start("Level1");
		Play.Get<PlayerPlaneControl>("Player").health = 0;
		Assert.Contains("AdMob: DisplayCampaign", Play.Run("frames 1"));
		// The player's end slows time to a tenth, and the later scene load puts timeScale back to
		// 1.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Null(GameObject.Find("Player"));
		Assert.NotNull(GameObject.Find("Explosion"));
		Assert.Equal(20, CameraScript.shakeAmount);
		Assert.Equal(new[] { "Replay", "Main Menu" }, Buttons());
		Assert.Contains("scene 1 Level1", Play.Run("touch Ended 400 240; frames 1"));
		Play.Run("frames 1");
		Play.Get<PlayerPlaneControl>("Player").health = 0;
		Play.Run("frames 1");
		Assert.Contains("scene 0 MainMenu", Play.Run("touch Ended 400 160; frames 1"));
		Play.Run("frames 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WinShowsVictoryThenNextLevelCarriesTheScore()
	{
		Play.Start("Level1");
		PlayerPrefs.SetInt("_unlocked_levels", 1);
		Play.Get<ChasedPlaneAI>("Chased Jet").health = 0;
		Play.Run("frames 1");
		var victory = Play.Get<GUIText>("Victory");
		Assert.True(victory.enabled);
		Assert.Equal(1000, Play.Position("HUD").x);
		Assert.Equal(2, PlayerPrefs.GetInt("_unlocked_levels"));
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal(1, Score.score);
		// The buttons appear only between frames 599 and 601 after the win, which at timeScale 0.1
		// and 1/600 s of deltaTime per frame is about one second.
		Play.Run("frames 598");
		Assert.Empty(Buttons());
		Play.Run("frames 2");
		Assert.False(victory.enabled);
		Assert.Equal(new[] { "Next Level", "Replay", "Main Menu" }, Buttons());
		// The score is stored as score_level01 and read back when Level2 starts, so Score.score
		// returns to 1 after being zeroed.
		Assert.Contains("scene 2 Level2", Play.Run("touch Ended 400 320; frames 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("score_level01"));
		Score.score = 0;
		Play.Run("frames 1");
		Assert.Equal(1, Score.score);
	}

	[Fact]
	public void CameraShakesEscapeLeavesExplosionsAndWaterMove()
	{
		Play.Start("Level1");
		// Key S at frame 80 starts a shake that moves the camera and GUI; about 30 frames later
		// both are back at rest.
		Play.Run("frames 80; key S; frames 2");
		Assert.NotEqual(-0.3f, Play.Position("Main Camera").z);
		Play.Run("frames 23");
		Assert.NotEqual(Vector3.zero, Play.Position("GUI"));
		Play.Run("frames 5");
		Assert.Equal(new Vector3(0, 1.668984f, -0.3f), Play.Position("Main Camera"));
		Assert.Equal(Vector3.zero, Play.Position("GUI"));

		var explosion = (GameObject)Object.Instantiate(Play.Get<PlayerPlaneControl>("Player").explosionPrefab, new Vector3(0, 1, 2), Quaternion.identity);
		// The explosion stays put for 180 frames, then moves, and is destroyed about 360 frames
		// after it was made.
		Play.Run("frames 179");
		Assert.Equal(new Vector3(0, 1, 2), explosion.transform.position);
		Play.Run("frames 2");
		Assert.NotEqual(new Vector3(0, 1, 2), explosion.transform.position);
		Play.Run("frames 178");
		Assert.True(explosion);
		Play.Run("frames 2");
		Assert.False(explosion);

		GameObject[] waters = Play.Get<ChangeWater>("terrain").waters;
		Assert.Equal(Time.time * 0.15f, waters[1].renderer.material.mainTextureOffset.x, 4);
		Play.Run("key S; frames 1");
		Assert.Equal(new[] { false, false, true }, waters.Select(w => w.active));

		Time.timeScale = 0.1f;
		Assert.Contains("scene 0 MainMenu", Play.Run("key Escape; frames 1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BannerGoesFifteenSecondsIntoALevel()
	{
		Play.Start("Level1");
		Assert.DoesNotContain("destroyBanner", Play.Run("frames 899"));
		Assert.Contains("AdMob: destroyBanner", Play.Run("frames 1"));
	}
}
