// The game's scene, built in code as the scene file would hold it (scenes are not written; art is a
// blank placeholder). Screen 800 x 480, camera size 5: 48 pixels a world unit. While running, the
// camera stands at x 10, the ninjas run in from the left edge along y -1.2 to -2 toward the house at
// x 16, Santa throws from x 16.8, and Rudolph's star appears at (12, 3).
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	public static void mBuild()
	{
		// These sizes and the camera's orthographicSize of 5 fix how Host maps a press to the
		// world. With the camera at x 10, screen x 0 lands at world x 10 - 400/48 ≈ 1.67.
		Screen.width = 800;
		Screen.height = 480;

		// AddComponent on an active object runs Awake and OnEnable at once. A field set after its
		// component's AddComponent line, as below, is therefore still unset in that component's
		// Awake; it is set by Start, which runs in the first frame.
		mObject("GameHandler", null, 0, 0).AddComponent<GameHandler>();

		GameObject goCamera = mObject("Main Camera", null, 0, 0);
		goCamera.transform.position = new Vector3(0, 0, -10);
		goCamera.tag = "MainCamera";
		goCamera.AddComponent<Camera>();
		goCamera.AddComponent<CameraPositionManager>().goTargetPositions = new[] { mObject("CameraMenu", null, 0, 0), mObject("CameraGame", null, 10, 0), mObject("CameraGameOver", null, 22, 0) };

		mHud();

		EnemySpawnManager spawnManager = mObject("EnemySpawnManager", null, 0, 0).AddComponent<EnemySpawnManager>();
		spawnManager.gameObject.AddComponent<TestScript>();
		spawnManager.goReadySetGo = mEffect("ReadySetGo", 2);
		spawnManager.goSoundRSG = mSound("SoundReadySetGo");
		spawnManager.goEnemies = new[] { mNinja("NinjaYellow", NinjaBehaviour.EnemyType.Ninja_Yellow, 30, 1, 2), mNinja("NinjaRed", NinjaBehaviour.EnemyType.Ninja_Red, 40, 2, 2.5f), mNinja("NinjaBlue", NinjaBehaviour.EnemyType.Ninja_Blue, 50, 3, 1.5f) };
		spawnManager.goSpawnPositions = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// y = -1.2 - 0.4 i gives -1.2, -1.6 and -2.0 for i = 0, 1 and 2, all at x 0.
			spawnManager.goSpawnPositions[i] = mObject("SpawnPosition" + (i + 1), null, 0, -1.2f - 0.4f * i);
			spawnManager.goSpawnPositions[i].AddComponent<SpawnPositionSetter>();
			spawnManager.goSpawnPositions[i].AddComponent<gizmoSphere>();
		}

		GameObject goSanta = mObject("Santa", null, 17.5f, -1.5f);
		// Child coordinates here are world positions, not offsets: the sprite's (17.5, -1.5)
		// equals Santa's, an offset of zero.
		mObject("SantaSprite", goSanta, 17.5f, -1.5f).AddComponent<Animator>();
		PlayerShotgun2D shotgun = goSanta.AddComponent<PlayerShotgun2D>();
		shotgun.goCannon = mObject("Cannon", goSanta, 16.8f, -1.6f);
		// A 180-degree turn about z makes the cannon's transform.right point to (-1, 0, 0), toward
		// the house and the ninjas on the left.
		shotgun.goCannon.transform.rotation = Quaternion.Euler(0, 0, 180);
		shotgun.fAngleDampening = 20;
		shotgun.goSoundThrowSnowball = mSound("SoundThrow");
		shotgun.goSnowball = mPrefab("Snowball");
		shotgun.goSnowball.tag = "Snowball";
		shotgun.goSnowball.AddComponent<Rigidbody2D>();
		// Snowballs and ninjas both carry a Rigidbody2D. A pair of colliders raises
		// OnTriggerEnter2D only if at least one of them has a body and their centres are nearer
		// than the sum of the radii, which is 0.15 + 0.6 = 0.75 for a snowball against a ninja.
		shotgun.goSnowball.AddComponent<Collider2D>().radius = 0.15f;
		SnowballAutokill autokill = shotgun.goSnowball.AddComponent<SnowballAutokill>();
		autokill.goParticleOnDeath = mEffect("EffectHit", 0.5f);
		autokill.goHitSound = mSound("SoundHit");

		GameObject goRudolph = mObject("Rudolph", null, 14, 2);
		mObject("RudolphSprite", goRudolph, 14, 2).AddComponent<Animator>();
		CollectableManager collectables = goRudolph.AddComponent<CollectableManager>();
		collectables.goRudolphThrowParticles = mEffect("EffectRudolphThrow", 1);
		collectables.goThrowEffectSpawn = mObject("ThrowEffectSpawn", goRudolph, 13.5f, 2.5f);
		collectables.goSoundStarRain = mSound("SoundStarRain");
		// Min equals max, so a value drawn by Random.Range between these ends is always 12 (or 3):
		// min + (max - min) * r leaves only min when max - min is 0.
		collectables.v2XMinMax = new Vector2(12, 12);
		collectables.v2YMinMax = new Vector2(3, 3);
		collectables.v2SpawTimeMinMax = new Vector2(4, 6);
		collectables.goCollectableSpawn = mPrefab("StarSpawn");
		collectables.goCollectableSpawn.AddComponent<ParticleSystem>();
		collectables.goCollectableSpawn.AddComponent<Renderer>();
		CollectableSpawn spawn = collectables.goCollectableSpawn.AddComponent<CollectableSpawn>();
		spawn.goSpawnSound = mSound("SoundStarSpawn");
		spawn.goCollectable = mPrefab("Star");
		// A press sends OnMouseDown to a collider when the press's world point lies within the
		// radius of the collider's centre. A radius of 1 spans 48 pixels at this screen size.
		spawn.goCollectable.AddComponent<Collider2D>().radius = 1;
		// The sparkle is a child of an inactive prefab, so its particle system wakes, and its 3 s
		// start to run, only in an active clone.
		GameObject goSparkle = mObject("StarSparkle", spawn.goCollectable, 0, 0);
		goSparkle.AddComponent<ParticleSystem>().duration = 3;
		goSparkle.AddComponent<Renderer>();
		CollectablePickup pickup = spawn.goCollectable.AddComponent<CollectablePickup>();
		pickup.goPickupEffect = mEffect("EffectPickup", 0.5f);
		pickup.goPickupSound = mSound("SoundPickup");

		GameObject goBounds = mObject("LevelBounds", null, 0, -1.6f);
		goBounds.AddComponent<LevelBoundsToCameraLeftEdge>();
		// The bounds collider has no body, so it only meets objects that have one, such as the
		// ninjas and snowballs.
		goBounds.AddComponent<Collider2D>().radius = 1.5f;

		GameObject goAdMob = mObject("AdMob", null, 0, 0);
		goAdMob.AddComponent<AdMob>();
		goAdMob.AddComponent<iAdManager>();
		mObject("AllPlatformsAdManager", null, 0, 0).AddComponent<AllPlatformsAdManager>();
		mObject("Facebook", null, 0, 0).AddComponent<fbManager>();

		// An AudioSource starts playing when it is woken, so both music objects begin at build
		// time and report isPlaying for 60 s unless stopped.
		mMusic("MusicMenu").AddComponent<Music_Menu>();
		mMusic("MusicIngame").AddComponent<Music_Ingame>();

		GameObject goBackground = mObject("Background", null, 10, 0);
		mObject("BackgroundSprite", goBackground, 10, 0).AddComponent<SpriteRenderer>();
		goBackground.AddComponent<Parallax>();
		goBackground.AddComponent<SetSortingLayer>().SortingLayer = 1;
		mObject("Snowflakes", null, 10, 2).AddComponent<Rotation>();
		GameObject goRudolphGameOver = mObject("Rudolph_GameOver", null, 24, -1);
		mObject("RudolphGameOverSprite", goRudolphGameOver, 24, -1).AddComponent<Animator>();
		goRudolphGameOver.AddComponent<Rudolph_GameOver>();
	}

	/// <summary>The canvas with score, bars, texts, the About panel and the game-over screen.</summary>
	static void mHud()
	{
		GameObject goCanvas = mObject("Canvas", null, 0, 0);
		// Adding the RectTransform replaces the Canvas's Transform with a new one at the origin
		// that has no children. It must come before any object is parented to the Canvas.
		RectTransform rtCanvas = goCanvas.AddComponent<RectTransform>();
		GameObject goGameOver = mObject("CanvasGameOver", goCanvas, 22, 0);
		goCanvas.AddComponent<GuiCanvasSizeAdaption>().canvas = new[] { rtCanvas, goGameOver.AddComponent<RectTransform>() };

		GameObject goScore = mObject("Score", goCanvas, 0, 0);
		ScoreManager score = goScore.AddComponent<ScoreManager>();
		score.txtScore = mText("TextScore", goScore);
		score.txtHighscore = mText("TextHighscore", goScore);
		GameObject goHouseHP = mObject("HouseHPBar", goCanvas, 0, 0);
		mObject("HouseHPSlider", goHouseHP, 0, 0).AddComponent<Slider>();
		goHouseHP.AddComponent<GuiHouseHPBar>();
		GameObject goSnowballs = mObject("SnowballBar", goCanvas, 0, 0);
		mObject("SnowballSlider", goSnowballs, 0, 0).AddComponent<Slider>();
		goSnowballs.AddComponent<GuiSnowballBar>();
		mText("TextGamePaused", goCanvas).gameObject.AddComponent<GUiTextGamePaused>();
		mText("TextTutorial", goCanvas).gameObject.AddComponent<GuiTextTutorial>();

		GuiAbout about = mObject("About", goCanvas, 0, 0).AddComponent<GuiAbout>();
		about.txAbout = new Texture2D(512, 512);
		about.goSoundIn = mSound("SoundAboutIn");
		about.goSoundOut = mSound("SoundAboutOut");

		GuiGameOver gameOver = goGameOver.AddComponent<GuiGameOver>();
		gameOver.txtScore = mText("TextGameOverScore", goGameOver);
		gameOver.txtTitle = mText("TextGameOverTitle", goGameOver);
		gameOver.txtDescription = mText("TextGameOverDescription", goGameOver);
		gameOver.goButtonMenu = mObject("ButtonMenu", goGameOver, 22, -2);
		gameOver.goButtonFacebook = mObject("ButtonFacebook", goGameOver, 22, -3);
	}

	/// <summary>A prefab: kept inactive, so the frame, Find and tags skip it.</summary>
	static GameObject mPrefab(string sName)
	{
		var go = new GameObject(sName);
		// The object is deactivated before any component is added, so none of the prefab's
		// components is woken; each copy made by Instantiate is woken when its clone becomes
		// active.
		go.SetActive(false);
		return go;
	}

	static GameObject mObject(string sName, GameObject goParent, float fX, float fY)
	{
		// Position is set first and is in world space, so a child's given coordinates are where it
		// stands in the world. Setting the parent afterward moves nothing.
		var go = new GameObject(sName);
		go.transform.position = new Vector3(fX, fY, 0);
		go.transform.parent = goParent?.transform;
		return go;
	}

	static Text mText(string sName, GameObject goParent) => mObject(sName, goParent, 0, 0).AddComponent<Text>();

	static GameObject mSound(string sName)
	{
		GameObject go = mPrefab(sName);
		// A sound's clone plays for 0.5 s from the moment it wakes; the inactive prefab itself
		// never plays.
		go.AddComponent<AudioSource>().duration = 0.5f;
		go.AddComponent<AudioDestroyAfterPlay>();
		return go;
	}

	static GameObject mEffect(string sName, float fLength)
	{
		GameObject go = mPrefab(sName);
		// fLength sets how long a clone's particle system reports isPlaying after it wakes, for
		// example 2 s for ReadySetGo.
		go.AddComponent<ParticleSystem>().duration = fLength;
		go.AddComponent<Renderer>();
		go.AddComponent<ParticleDestroyAfterPlay>();
		return go;
	}

	static GameObject mMusic(string sName)
	{
		GameObject go = mObject(sName, null, 0, 0);
		go.AddComponent<AudioSource>().duration = 60;
		return go;
	}

	/// <summary>Tag "Enemy", body, collider, a sprite with its animator, and a canvas with the health slider.</summary>
	static GameObject mNinja(string sName, NinjaBehaviour.EnemyType type, int iHealth, int iBounty, float fSpeed)
	{
		GameObject go = mPrefab(sName);
		go.tag = "Enemy";
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>().radius = 0.6f;
		GameObject goSprite = mObject(sName + "Sprite", go, 0, 0);
		goSprite.AddComponent<SpriteRenderer>();
		goSprite.AddComponent<Animator>();
		// The canvas sits 1 unit above the prefab's origin. Moving an instance moves its children
		// by the same amount, so a ninja placed at (0, -1.6) has its canvas at (0, -0.6).
		GameObject goBarCanvas = mObject(sName + "Canvas", go, 0, 1);
		goBarCanvas.AddComponent<Canvas>();
		NinjaBehaviour ninja = go.AddComponent<NinjaBehaviour>();
		ninja.enemyType = type;
		ninja.iHealth = iHealth;
		ninja.iBounty = iBounty;
		ninja.fMovementSpeed = fSpeed;
		// The slider is also at (0, 1) in world terms, so it sits on its canvas rather than 1 unit
		// above it.
		ninja.healthBar = mObject(sName + "Health", goBarCanvas, 0, 1).AddComponent<Slider>();
		// Each ninja prefab gets its own sound and effect prefabs, so there are three objects
		// named SoundDeath; none is found by Find because all are inactive.
		ninja.goSoundOnDeath = mSound("SoundDeath");
		ninja.goParticlesOnDeath = mEffect("EffectDeath", 0.5f);
		return go;
	}
}
