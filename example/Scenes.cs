// The scenes, built in code the way the scene files would place them: art is blank placeholders, and prefabs
// are kept out of the scene. The host's part, not the game's.
using System.Linq;
using UnityEngine;

/// <summary>
/// Build is Engine.BuildScene: Engine.Load clears the scene and then calls it with the index. Each
/// builder creates its objects, wires their fields and passes each root to Engine.Enter, which adds
/// the root and its children in order. An object that is never entered gets no messages.
/// </summary>
public static class Scenes
{
	/// <summary>The build settings' scene list; MainMenuSystem is the C# menu, outside the numbered scenes.</summary>
	public static readonly string[] Names =
		{ "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "MainMenuSystem" };

	public static void Build(int index)
	{
		// Index 0 gives the JS menu, and the entry named MainMenuSystem (index 10) gives the C#
		// menu. Every other index, Level1 to Level9, builds the same Level layout. An index past
		// the list throws at Names[index].
		if (index == 0)
			MainMenu();
		else if (Names[index] == "MainMenuSystem")
			CSharpMenu();
		else
			Level();
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, and a null
	/// parent makes a root. For GUI objects, x and y act as screen fractions, because GetScreenRect
	/// multiplies the world position by the screen size.
	/// </summary>
	static GameObject Object(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The inset starts at (0, 0), so the object's position is the rect's lower left corner, and
	/// width and height are in pixels. For example, at x 0.4 on a screen 800 wide, the Play
	/// button's rect runs from 320 to 480.
	/// </summary>
	static GUITexture Texture(string name, GameObject parent, float x, float y, float width, float height, bool enabled = true)
	{
		GUITexture texture = Object(name, parent, x, y).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = new Texture();
		texture.enabled = enabled;
		return texture;
	}

	static GameObject Text(string name, GameObject parent, float x, float y)
	{
		GameObject g = Object(name, parent, x, y);
		g.AddComponent<GUIText>();
		return g;
	}

	/// <summary>
	/// Contacts counts two colliders as touching when their centres are closer than the sum of
	/// their radii: a 0.05 bullet and a 0.2 enemy meet inside 0.25.
	/// </summary>
	static GameObject Collider(GameObject g, float radius)
	{
		g.AddComponent<SphereCollider>().radius = radius;
		return g;
	}

	/// <summary>
	/// Each menu root keeps the other's transform, so either script can reach the other. The seven
	/// level buttons start disabled, at x from 0.1 in steps of 0.12, so the last sits at 0.82.
	/// </summary>
	static void MainMenu()
	{
		GameObject menu = Object("Main Menu", null), levels = Object("Level Select", null);
		var menuSystem = menu.AddComponent<MainMenuSystemJS>();
		menuSystem.playButton = Texture("Play", menu, 0.4f, 0.5f, 160, 60);
		menuSystem.gamesButton = Texture("More Games", menu, 0.4f, 0.3f, 160, 60);
		menuSystem.levelSelectGUI = levels.transform;
		var select = levels.AddComponent<SelectLevelSystem>();
		select.mainMenuGUI = menu.transform;
		select.levelSelect = Enumerable.Range(0, 7).Select(i => Texture("Level " + (i + 1), levels, 0.1f + 0.12f * i, 0.5f, 80, 80, false)).ToArray();
		Engine.Enter(menu);
		Engine.Enter(levels);
	}

	static void CSharpMenu()
	{
		GameObject menu = Object("Menu", null);
		GUITexture play = Texture("Play", menu, 0.4f, 0.5f, 160, 60), games = Texture("Games", menu, 0.4f, 0.3f, 160, 60);
		var system = menu.AddComponent<MainMenuSystem>();
		system.playButton = play;
		system.gamesButton = games;
		// The same Games texture goes to both MainMenuSystem and PlayHavenIntegration, so both
		// scripts read one button.
		menu.AddComponent<PlayHavenIntegration>().gamesButton = games;
		menu.AddComponent<StartAppBackPlugin>();
		Engine.Enter(menu);
	}

	/// <summary>
	/// The first five objects are never entered, so they get no Awake, Start or Update. Instantiate
	/// clones them and enters the clones, whose fields still point at these objects; that is how an
	/// enemy clone keeps its bullet and explosion.
	/// </summary>
	static void Level()
	{
		// Prefabs, kept out of the scene.
		GameObject explosion = Object("Explosion", null);
		explosion.AddComponent<DestroyObjectafterxseconds>();
		GameObject bullet = Collider(Object("Bullet", null, tag: "PlayerBullet"), 0.05f);
		var bulletScript = bullet.AddComponent<BulletScript>();
		bulletScript.speed = 10;
		bulletScript.lifetime = 1;
		GameObject missile = Collider(Object("Missile", null, tag: "seeker"), 0.1f);
		missile.AddComponent<Seeker>();
		GameObject enemyBullet = Collider(Object("Enemy Bullet", null, tag: "EnemyBullet"), 0.05f);
		enemyBullet.AddComponent<EnemyBullet>();
		GameObject enemy = Collider(Object("Enemy", null, tag: "enemy"), 0.2f);
		var enemyAI = enemy.AddComponent<EnemyPlaneAI>();
		enemyAI.bullet = enemyBullet;
		enemyAI.explosionPrefab = explosion;
		// As children of the enemy, the guns are copied along with each clone.
		Object("Left Gun", enemy, -0.1f, 0, -0.1f);
		Object("Right Gun", enemy, 0.1f, 0, -0.1f);

		// Camera.main finds this camera by its MainCamera tag, among the active objects.
		GameObject camera = Object("Main Camera", null, 0, 1.668984f, -1, "MainCamera");
		var mainCamera = camera.AddComponent<Camera>();
		var cameraScript = camera.AddComponent<CameraScript>();
		camera.AddComponent<MotionBlur>();

		// The player sits at local zero under this root, so its world position starts at (0, 1.4,
		// 0).
		GameObject playerRoot = Object("Player Root", null, 0, 1.4f, 0);
		GameObject playerObject = Collider(Object("Player", playerRoot, tag: "Player"), 0.1f);
		var player = playerObject.AddComponent<PlayerPlaneControl>();
		player.shootaudio = playerObject.AddComponent<AudioSource>();
		player.leftGunPos = Object("Left Gun", playerObject, -0.05f, 0, 0.1f).transform;
		player.rightGunPos = Object("Right Gun", playerObject, 0.05f, 0, 0.1f).transform;
		Object("Propeller", playerObject, 0, 0, 0.15f).AddComponent<Helix>();

		GameObject npc = Object("npc", null);
		// With npc at the origin, the chased jet starts at (0, 1.6, 3): 3 ahead of the player and
		// 0.2 higher.
		GameObject jetObject = Collider(Object("Chased Jet", npc, 0, 1.6f, 3, "Chased Enemy"), 0.5f);
		var jet = jetObject.AddComponent<ChasedPlaneAI>();
		jet.mainAirplane = playerObject.transform;
		jet.chasedAirplane = jetObject.transform;
		jet.explosionPrefab = explosion;
		GameObject spawner = Object("Enemy Spawner", npc, 0, 1.2f, 0.5f);
		var generator = spawner.AddComponent<EnemyGenerator>();
		spawner.AddComponent<Renderer>();
		generator.enemyprefab = enemy;

		GameObject terrain = Object("terrain", null);
		var waters = new GameObject[3];
		// The tiles are placed 50 apart along z, at 0, 50 and 100, each with its own Water child.
		// ChangeWater gets the three waters in that order.
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = Object("Terrain " + (i + 1), terrain, 0, 0, 50 * i);
			tile.AddComponent<Terrian>().playerPlaneControl = player;
			waters[i] = Object("Water", tile);
			waters[i].AddComponent<Renderer>();
			var water = waters[i].AddComponent<WaterMovement>();
			water.speed = 1;
			water.waveScale = 4;
		}
		terrain.AddComponent<ChangeWater>().waters = waters;

		GameObject gui = Object("GUI", null, tag: "GUI"), hud = Object("HUD", gui);
		var health = hud.AddComponent<HealthDisplay>();
		var intro = hud.AddComponent<Introduction>();
		var score = Text("Score", hud, 0.02f, 0.95f).AddComponent<Score>();
		Text("Distance", hud, 0.02f, 0.9f).AddComponent<DistanceTravelled>().playerPlaneControl = player;
		Text("Level", hud, 0.02f, 0.85f).AddComponent<CurrentLevel>();
		Text("Frames Per Second", hud, 0.9f, 0.95f).AddComponent<FramesPerSecond>();
		var timer = Text("Timer", hud, 0.4f, 0.95f).AddComponent<Timer>();
		timer.playerPlaneControl = player;
		timer.chasedPlaneAI = jet;
		timer.font24 = new Font();
		timer.font36 = new Font();
		// Text returns the GameObject, so guiText fetches the GUIText it added.
		player.missileCounter = Text("Missile Counter", hud, 0.9f, 0.45f).guiText;
		health.healthBarPlayer = Texture("Player Health", hud, 0.3f, 0.05f, 200, 10);
		health.healthBarChasedJet = Texture("Chased Jet Health", hud, 0, 0, 100, 6);
		player.machineGUI = Texture("Gun Button", hud, 0.88f, 0.05f, 80, 80);
		player.missileGUI = Texture("Missile Button", hud, 0.88f, 0.25f, 80, 80);
		Texture("Joystick", hud, 0.05f, 0.05f, 120, 120).gameObject.AddComponent<Joystick>();
		// The text is created disabled, so Show prints no VICTORY until a script enables it.
		GUIText victory = Text("Victory", gui, 0.4f, 0.5f).guiText;
		victory.text = "VICTORY";
		victory.enabled = false;
		intro.nextButton = Texture("Next", gui, 0.85f, 0.85f, 100, 48);
		intro.introImage = Texture("Intro Image", gui, 0, 0, 800, 480);
		intro.images = Enumerable.Range(0, 4).Select(i => new Texture { name = "Intro " + i }).ToArray();
		GameObject warningObject = Object("Warning", gui);
		var warning = warningObject.AddComponent<Warning>();
		warning.warningArrowLeft = Texture("Left Arrow", warningObject, 0.05f, 0.5f, 60, 60, false);
		warning.warningArrowRight = Texture("Right Arrow", warningObject, 0.88f, 0.5f, 60, 60, false);
		warning.chasedPlane = jet;

		// No script has run yet, so the scripts first see these links in Awake or Start, during
		// the next Engine.Frame.
		player.mainCamera = mainCamera;
		player.bullet = bullet;
		player.seeker = missile;
		player.chasedAirplane = jetObject.transform;
		player.terrain = terrain.transform;
		player.npc = npc.transform;
		player.enemyGenerator = spawner;
		player.warning = warning;
		player.explosionPrefab = explosion;
		jet.warning = warning;
		cameraScript.guiContainer = gui;
		health.victory = victory;
		health.s1 = new GUISkin();
		health.chasedJet = jet;
		health.chasedJetPos = jetObject.transform;
		health.player = player;
		health.score = score;
		intro.warning = warning;
		intro.chasedPlane = jet;
		intro.enemyGenerator = generator;
		intro.playerPlaneControl = player;

		// The planes enter before the HUD, so their Start runs before the Introduction's.
		foreach (GameObject root in new[] { camera, playerRoot, npc, terrain, gui })
			Engine.Enter(root);
	}
}
