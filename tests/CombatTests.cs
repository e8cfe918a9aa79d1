/*
 * Drives whole levels through Play and checks combat: the player's gun pairs, the homing missile
 * and its button, the chased jet's lane drift and turns, and enemy waves that shoot the player.
 * Each test starts a scene afresh, feeds host command strings frame by frame, then reads
 * components, tags, PlayerPrefs and static fields such as CameraScript.shakeAmount to see what the
 * scripts did.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	[Fact]
	public void GunFiresPairsThatHitTheJetAndAreUsedUpOnEnemies()
	{
		Play.Start("Level1");
		var jet = Play.Get<ChasedPlaneAI>("Chased Jet");
		GameObject enemy = Play.Spawn(Play.Get<EnemyGenerator>("Enemy Spawner").enemyprefab, -0.25f, 1.4f, 1);
		// Five frames of a held touch start the gun's sound but spawn no bullet yet; the sixth
		// frame, below, brings the first pair.
		Play.Run("touch Stationary 744 64; frames 5");
		Assert.True(Play.Get<AudioSource>("Player").isPlaying);
		Assert.Empty(GameObject.FindGameObjectsWithTag("PlayerBullet"));
		Play.Run("touch Stationary 744 64; frames 1");
		var pair = GameObject.FindGameObjectsWithTag("PlayerBullet").Select(b => b.transform.position).ToArray();
		// The pair is expected to sit symmetrically about x = 0, at -0.05 and 0.05 once rounded to
		// two places.
		Assert.Equal(new[] { -0.05f, 0.05f }, pair.Select(p => (float)System.Math.Round(p.x, 2)));
		Play.Run("frames 2");
		Assert.True(GameObject.FindGameObjectsWithTag("PlayerBullet").All(b => b.transform.position.z > 0.4f));
		// After 30 more frames the enemy survives, the jet reads 99 health and one bullet of the
		// pair is left.
		Play.Run("frames 30");
		Assert.True(enemy);
		Assert.Equal(99, jet.health);
		Assert.Single(GameObject.FindGameObjectsWithTag("PlayerBullet"));
		Play.Run("frames 30");
		Assert.Empty(GameObject.FindGameObjectsWithTag("PlayerBullet"));
	}

	[Fact]
	public void MissileHomesOnTheJetAndHidesItsButton()
	{
		Play.Start("Level4");
		PlayerPrefs.SetInt("_missile_purchased", 2);
		var counter = Play.Get<GUIText>("Missile Counter");
		var button = Play.Get<GUITexture>("Missile Button");
		var jet = Play.Get<ChasedPlaneAI>("Chased Jet");
		Assert.Equal("4X", counter.text);
		Play.Run("touch Began 744 160; frames 1");
		Assert.Equal("3X", counter.text);
		Assert.False(button.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("_missile_purchased"));
		var missile = GameObject.FindGameObjectWithTag("seeker").GetComponent<Seeker>();
		Play.Run("frames 1");
		Assert.Same(jet.gameObject, missile.GetTargetPlane());
		// Frames run singly until the jet's health leaves 200 or 90 frames pass, so the hit frame
		// itself is caught; that hit takes 20 health and sets the camera shake to 7.
		for (int i = 0; i < 90 && jet.health == 200; i++)
			Play.Run("frames 1");
		Assert.Equal(180, jet.health);
		Assert.Equal(7, CameraScript.shakeAmount);
		Play.Run("frames 1");
		Assert.False(missile);
		Play.Run("frames 90");
		Assert.True(button.enabled);
	}

	[Fact]
	public void ChasedJetDriftsInItsLaneSwingsAndIsFollowedByATurn()
	{
		Play.Start("Level1");
		var jet = Play.Get<ChasedPlaneAI>("Chased Jet");
		GUITexture left = Play.Get<GUITexture>("Left Arrow"), right = Play.Get<GUITexture>("Right Arrow");
		float lastX = 0, lastStep = 0, lastTurn = 0;
		// Up to 1200 frames the jet is sampled until it starts shifting; each change in the sign
		// of its x step counts as a swing, and swings after the first must come 0.99 to 2.02
		// seconds apart.
		for (int frame = 0; frame < 1200; frame++)
		{
			Play.Run("frames 1");
			if (jet.isShifting())
				break;
			Vector3 p = jet.transform.position;
			Assert.InRange(p.x, -0.39f, 0.39f);
			Assert.InRange(p.y, 1.4f, 1.8f);
			float step = p.x - lastX;
			// Steps under 1e-4 count as no movement, and lastStep keeps the last real direction
			// across them, so a pause does not register as a turn.
			if (System.Math.Abs(step) < 1e-4f)
				step = 0;
			else if (lastStep != 0 && System.Math.Sign(step) != System.Math.Sign(lastStep))
			{
				if (lastTurn > 0)
					Assert.InRange(Time.timeSinceLevelLoad - lastTurn, 0.99f, 2.02f);
				lastTurn = Time.timeSinceLevelLoad;
			}
			if (step != 0)
				lastStep = step;
			lastX = p.x;
		}
		Assert.True(lastTurn > 0);
		Assert.True(jet.isShifting());
		Play.Run("frames 1");
		// The swipe follows the jet's heading: a yaw above 180 degrees gets -50, otherwise 50.
		string swipe = jet.transform.eulerAngles.y > 180 ? "-50" : "50";
		Play.Run($"touch Moved 400 300 {swipe} 0; frames 1");
		Play.Run("frames 60");
		Assert.False(jet.isChasing());
		Assert.False(left.enabled || right.enabled);
		Assert.True(Vector3.Angle(Vector3.forward, jet.transform.forward) < 10);

		for (int frame = 0; frame < 1500 && !jet.isChasing(); frame++)
			Play.Run("frames 1");
		bool toTheLeft = jet.transform.eulerAngles.y > 180;
		Play.Run("frames 60");
		Assert.True(jet.isChasing());
		Assert.Equal(toTheLeft, left.enabled);
		Assert.Equal(!toTheLeft, right.enabled);
	}

	[Fact]
	public void EnemiesComeFromSevenSecondsFollowAndShootThePlayer()
	{
		Play.Start("Level2");
		var player = Play.Get<PlayerPlaneControl>("Player");
		// At 1/60 s per frame, 419 frames stop just short of seven seconds, so no enemy exists
		// yet; the next frame brings the first.
		Play.Run("frames 419");
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		Play.Run("tilt 1; frames 1");
		GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
		Assert.InRange(enemy.transform.position.x, -0.2f, 0.1f);
		Play.Run("frames 1");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("EnemyBullet").Length);
		Play.Run("frames 59");
		Assert.InRange(enemy.transform.position.y, 1.3f, 1.4f);
		Assert.Equal(8, enemy.transform.eulerAngles.z, 1);

		GameObject bullet = enemy.GetComponent<EnemyPlaneAI>().bullet;
		Play.Spawn(bullet, 0.4f, 1.4f, 0.5f);
		Play.Run("tilt 0; frames 10");
		Assert.Equal(980, player.health);
		Play.Spawn(Play.Get<EnemyGenerator>("Enemy Spawner").enemyprefab, 0.4f, 1.4f, 0);
		Play.Run("frames 2");
		Assert.Null(GameObject.Find("Player"));
	}
}
