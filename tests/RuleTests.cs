/*
 * Checks edge rules: which wins unlock a level, the level limits of the missile button and of the
 * jet's health, the enemy's health at zero, missile targeting by distance and the terrain tile's
 * wrap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void WinAtABeatenLevelOrLevelNineUnlocksNothingAndNineOffersNoNextLevel()
	{
		Play.Start("Level1");
		// A win at Level1 with three levels unlocked leaves the count at 3, and at Level9 no Next
		// Level button is offered.
		PlayerPrefs.SetInt("_unlocked_levels", 3);
		Play.Get<ChasedPlaneAI>("Chased Jet").health = 0;
		Play.Run("frames 1");
		Assert.Equal(3, PlayerPrefs.GetInt("_unlocked_levels"));

		Play.Start("Level9");
		PlayerPrefs.SetInt("_unlocked_levels", 7);
		Play.Get<ChasedPlaneAI>("Chased Jet").health = 0;
		Play.Run("frames 601");
		Assert.Equal(7, PlayerPrefs.GetInt("_unlocked_levels"));
		Assert.Equal(new[] { "Replay", "Main Menu" }, Engine.Buttons.Select(b => b.label));
	}

	[Fact]
	public void MissileButtonIsHiddenBelowLevelFour()
	{
		Play.Start("Level3");
		Assert.False(Play.Get<GUITexture>("Missile Button").enabled);
		Assert.False(Play.Get<GUIText>("Missile Counter").enabled);
		Play.Run("touch Began 744 160; frames 2");
		Assert.Empty(GameObject.FindGameObjectsWithTag("seeker"));
	}

	[Fact]
	public void EnemyAtExactlyZeroHealthFliesOnAndBelowZeroExplodes()
	{
		Play.Start("Level1");
		GameObject enemy = Play.Spawn(Play.Get<EnemyGenerator>("Enemy Spawner").enemyprefab, 0, 1.4f, 1.5f);
		GameObject bullet = Play.Get<PlayerPlaneControl>("Player").bullet;
		// The enemy must survive five hits and die on the sixth, which the test name ties to
		// health reaching exactly zero and then going below it.
		for (int hit = 1; hit <= 6; hit++)
		{
			Assert.True(enemy);
			Play.Spawn(bullet, enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z);
			Play.Run("frames 1");
		}
		Assert.False(enemy);
		Assert.Equal(1, Score.score);
		Assert.NotNull(GameObject.Find("Explosion"));
	}

	[Fact]
	public void ChasedJetHealthGrowsWithTheLevelFromThree()
	{
		Play.Start("Level2");
		Assert.Equal(100, Play.Get<ChasedPlaneAI>("Chased Jet").health);
		Play.Start("Level3");
		Assert.Equal(150, Play.Get<ChasedPlaneAI>("Chased Jet").health);
	}

	[Fact]
	public void MissileChoosesTheClosestEnemy()
	{
		Play.Start("Level4");
		GameObject prefab = Play.Get<EnemyGenerator>("Enemy Spawner").enemyprefab;
		GameObject far = Play.Spawn(prefab, 0.3f, 1.4f, 2.5f), near = Play.Spawn(prefab, -0.2f, 1.4f, 1.2f);
		// The missile targets the nearer enemy, at z 1.2 rather than 2.5, and destroys only that
		// one within 60 frames.
		Play.Run("frames 1; touch Began 744 160; frames 2");
		Assert.Same(near, GameObject.FindGameObjectWithTag("seeker").GetComponent<Seeker>().targetPlane);
		Play.Run("frames 60");
		Assert.False(near);
		Assert.True(far);
	}

	[Fact]
	public void TileWrapsPastMinusFifty()
	{
		Play.Start("Level1");
		Transform tile = GameObject.Find("Terrain 1").transform;
		// At 5 units per second a frame moves the tile 0.083, to -50.033; the wrap adds 150,
		// giving 99.967.
		tile.position = new Vector3(0, 0, -49.95f);
		Play.Run("frames 1");
		Assert.Equal(99.967f, tile.position.z, 2);
	}
}
