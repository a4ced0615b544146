/*
 * Drives whole features of the game through the scene that SceneTest builds. Each test pokes
 * objects by name, advances time with Host.Run or Host.Frame, and checks fields, found objects or
 * captured console text. The tests rely on state 2 starting a match and state 3 ending it. They
 * also rely on Unity naming each clone with a "(Clone)" suffix.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, run through the example's scene.</summary>
public class JobTests : SceneTest
{
	/// <summary>
	/// Pausing is checked in three phases: before the match, while running, and in state 3. Reset
	/// is then checked for the values it writes and for how long bResetGame stays set.
	/// </summary>
	[Fact]
	public void MatchFlow_PausesOnlyWhileRunning_AndResetHoldsItsFlagForOneSecond()
	{
		// Toggling before the match starts must leave the flag false.
		mClick("GameHandler", "togglePause");
		Assert.False(gameHandler.bGamePaused);
		mStartGame();
		mClick("GameHandler", "togglePause");
		Assert.True(gameHandler.bGamePaused);
		mClick("GameHandler", "togglePause");
		Assert.False(gameHandler.bGamePaused);

		// Nonzero values make the reset's effect visible: it must set score 0, house HP 10, super
		// shots 0 and the reset flag.
		gameHandler.iScore = 12;
		gameHandler.iHouseHP = 0;
		gameHandler.iSuperShotsLeft = 30;
		mClick("GameHandler", "mSetGameState", 3);
		// In state 3 the toggle must leave the game unpaused.
		mClick("GameHandler", "togglePause");
		Assert.Equal((3, false), (gameHandler.iGameState, gameHandler.bGamePaused));

		mClick("GameHandler", "mResetGame");
		Assert.Equal((0, 10, 0, true), (gameHandler.iScore, gameHandler.iHouseHP, gameHandler.iSuperShotsLeft, gameHandler.bResetGame));
		// 0.95 s and then 0.1 s bracket the one-second hold: the flag must still be set at 0.95 s
		// and cleared by 1.05 s.
		Host.Run(0.95f);
		Assert.True(gameHandler.bResetGame);
		Host.Run(0.1f);
		Assert.False(gameHandler.bResetGame);
	}

	/// <summary>
	/// Follows the spawner from the start banner through two waves, then through a reset and a
	/// table lookup.
	/// </summary>
	[Fact]
	public void Waves_ShowTheBanner_SpawnTheTableCounts_AndGoOnOnceNoEnemyIsLeft()
	{
		EnemySpawnManager spawner = mFind<EnemySpawnManager>("EnemySpawnManager");
		mStartGame();
		Assert.NotNull(GameObject.Find("ReadySetGo(Clone)"));
		Assert.Empty(mEnemies());

		// After 2 s exactly one yellow ninja exists, the per-type counts read 1, 0, 0, and the gap
		// vector is (1.94, 2.91).
		Host.Run(2);
		Assert.Equal(new[] { "NinjaYellow(Clone)" }, mEnemies().Select(go => go.name));
		Assert.Equal(new[] { 1, 0, 0 }, spawner.iEnemyAmount);
		Assert.Equal(new Vector2(1.94f, 2.91f), spawner.v2SpawFrequency);

		// At about 11 s the spawner is on wave 2 with two enemies, and the banner is gone.
		Host.Run(9);
		Assert.Equal((2, 2), (spawner.iWaveNo, mEnemies().Length));
		Assert.Null(GameObject.Find("ReadySetGo(Clone)"));
		foreach (GameObject go in mEnemies())
		{
			Object.Destroy(go);
		}
		// Destroying every enemy must bring the banner back within 1.1 s.
		Host.Run(1.1f);
		Assert.NotNull(GameObject.Find("ReadySetGo(Clone)"));

		mClick("GameHandler", "mResetGame");
		Host.Run(0.1f);
		Assert.Equal(1, spawner.iWaveNo);

		// TestScript on the spawner reads the table row in iX; after one frame, row 30 yields 60,
		// 100 and 80.
		TestScript tableView = mFind<TestScript>("EnemySpawnManager");
		tableView.iX = 30;
		Host.Frame(1f / 60);
		Assert.Equal((60, 100, 80), (tableView.iYellow, tableView.iRed, tableView.iBlue));
	}

	/// <summary>
	/// Spawns one ninja, then checks its sorting layer, its movement, each hit and the delayed
	/// bounty.
	/// </summary>
	[Fact]
	public void Ninja_RunsRight_SnowballsTakeGunPower_DeathPaysTheBounty_AndTheLaneSetsItsLayer()
	{
		mStartGame();
		Host.Run(2);
		GameObject goNinja = mEnemies().Single();
		NinjaBehaviour ninja = goNinja.GetComponent<NinjaBehaviour>();
		// The layer follows the ninja's height: y = -1.6 gives 5 + round(0.4 / 0.4) = 6, and y =
		// -1.2 gives 5.
		Assert.Equal(5 + (int)System.Math.Round((-1.2f - goNinja.transform.position.y) / 0.4f), goNinja.GetComponentInChildren<SpriteRenderer>().sortingLayerID);
		float fStartX = goNinja.transform.position.x;
		Host.Run(1);
		Assert.True(goNinja.transform.position.x > fStartX);

		GameObject goSnowball = mFind<PlayerShotgun2D>("Santa").goSnowball;
		mSpawn(goSnowball, goNinja.transform.position.x, goNinja.transform.position.y);
		Host.Frame(1f / 60);
		// One snowball leaves health at 20, and the health bar must show the same value.
		Assert.Equal((20, 20f), (ninja.iHealth, ninja.healthBar.value));
		for (int i = 0; i < 2; i++)
		{
			mSpawn(goSnowball, goNinja.transform.position.x, goNinja.transform.position.y);
			Host.Run(0.1f);
		}
		// After the third hit the collider is gone but no score is paid yet; the point arrives
		// within 1.5 s. Unity's == reports the destroyed ninja as null.
		Assert.True(goNinja.collider2D == null);
		Assert.Equal(0, gameHandler.iScore);
		Host.Run(1.5f);
		Assert.Equal(1, gameHandler.iScore);
		Assert.True(goNinja == null);
	}

	/// <summary>
	/// A tap high on the screen (400, 400) throws nothing. A hold low on the screen spends super
	/// shots. A single tap throws along the cannon.
	/// </summary>
	[Fact]
	public void Throwing_TapThrowsAlongTheCannon_HoldingSpendsSuperShots_AndTheAimSinksBack()
	{
		mStartGame();
		Transform tCannon = GameObject.Find("Cannon").transform;
		mTap(400, 400);
		Assert.Null(GameObject.Find("Snowball(Clone)"));

		gameHandler.iSuperShotsLeft = 3;
		// Holding for 0.45 s with 3 super shots must spend all 3 and leave 4 snowballs in flight.
		Host.Press(400, 100);
		Host.Run(0.45f);
		Host.Release();
		Assert.Equal((0, 4), (gameHandler.iSuperShotsLeft, GameObject.FindGameObjectsWithTag("Snowball").Length));
		Host.Run(2);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Snowball"));
		// Two seconds later no snowball is left and the cannon is back at 180 degrees; the last
		// argument is the number of decimal places compared.
		Assert.Equal(180, tCannon.rotation.eulerAngles.z, 2);

		GameObject goNinja = mSpawn(mFind<EnemySpawnManager>("EnemySpawnManager").goEnemies[0], 14, -1.6f);
		// With a ninja at (14, -1.6), a tap gives the snowball x velocity -10 and turns the cannon
		// to 179 degrees.
		mTap(400, 100);
		GameObject goSnowball = GameObject.Find("Snowball(Clone)");
		Assert.Equal(-10, goSnowball.rigidbody2D.velocity.x, 2);
		Assert.Equal(179, tCannon.rotation.eulerAngles.z, 2);
		Assert.True(GameObject.Find("SantaSprite").GetComponent<Animator>().GetBool("isThrowing"));
		// Within 0.3 s the snowball is gone, the ninja is at 20 health, and the hit effect and hit
		// sound exist.
		Host.Run(0.3f);
		Assert.True(goSnowball == null);
		Assert.Equal(20, goNinja.GetComponent<NinjaBehaviour>().iHealth);
		Assert.NotNull(GameObject.Find("EffectHit(Clone)"));
		Assert.NotNull(GameObject.Find("SoundHit(Clone)"));
	}

	/// <summary>
	/// mRunUntil waits up to 8 s (480 frames) for a star; the tap at (496, 384) must reach it.
	/// </summary>
	[Fact]
	public void Stars_SpawnWhileRunning_ATapAddsSuperShots_AndUnpickedStarsVanish()
	{
		mStartGame();
		Assert.True(mRunUntil(() => GameObject.Find("Star(Clone)") != null, 8));
		mTap(496, 384);
		// The pickup sets super shots to 10. One frame later the star is gone and the pickup
		// effect exists.
		Assert.Equal(10, gameHandler.iSuperShotsLeft);
		Host.Frame(1f / 60);
		Assert.Null(GameObject.Find("Star(Clone)"));
		Assert.NotNull(GameObject.Find("EffectPickup(Clone)"));

		Assert.True(mRunUntil(() => GameObject.Find("Star(Clone)") != null, 8));
		// A star left alone for 2.1 s disappears, and the count stays at 10.
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("Star(Clone)"));
		Assert.Equal(10, gameHandler.iSuperShotsLeft);
	}

	/// <summary>
	/// Score text updates within a frame. The highscore text and the "Highscore" pref follow it
	/// once it is passed.
	/// </summary>
	[Fact]
	public void Score_IsShown_AndTheHighscoreIsStoredWhenPassed_AndLoadedAtStart()
	{
		mStartGame();
		gameHandler.iScore = 7;
		Host.Frame(1f / 60);
		Assert.Equal(("7", "7", 7), (mFind<Text>("TextScore").text, mFind<Text>("TextHighscore").text, PlayerPrefs.GetInt("Highscore")));

		// mBuild rebuilds the scene without clearing PlayerPrefs, so the new GameHandler loads 7
		// as its highscore while the score text restarts at 0.
		mBuild();
		Assert.Equal((7, "0", "7"), (gameHandler.iHighscore, mFind<Text>("TextScore").text, mFind<Text>("TextHighscore").text));
	}

	/// <summary>
	/// With the connected flag set, the game-over screen counts 150 up over several seconds. The
	/// buttons appear only after the count, and the share text is printed.
	/// </summary>
	[Fact]
	public void GameOver_CountsTheScoreUp_ThenShowsItsButtons_AndSharesAHighscoreWhenConnected()
	{
		PlayerPrefs.SetInt("IsFacebookConnected", 1);
		mStartGame();
		gameHandler.iScore = 150;
		mClick("GameHandler", "mSetGameState", 3);
		// After 3 s the shown value must be strictly between 0 and 150, proving it is still
		// counting.
		Host.Run(3);
		int iShown = int.Parse(GameObject.Find("TextGameOverScore").GetComponent<Text>().text);
		Assert.InRange(iShown, 1, 149);
		Assert.Null(GameObject.Find("ButtonMenu"));

		string sOut = mConsole(() => Host.Run(5));
		Assert.Equal("150", mFind<Text>("TextGameOverScore").text);
		Assert.NotNull(GameObject.Find("ButtonMenu"));
		Assert.NotNull(GameObject.Find("ButtonFacebook"));
		Assert.Contains("name=Beat my Highscore of: 150", sOut);

		// A reset and a new match that ends with score 0 must show "0" within 0.1 s, so the
		// earlier 150 is not carried over.
		mClick("GameHandler", "mResetGame");
		mStartGame();
		mClick("GameHandler", "mSetGameState", 3);
		Host.Run(0.1f);
		Assert.Equal("0", mFind<Text>("TextGameOverScore").text);
	}

	[Fact]
	public void Sharing_SendsTheGameInfoAndTheHighscoreToTheShareDialog()
	{
		// The highscore line must carry iHighscore, so 42 appears in the shared name.
		gameHandler.iHighscore = 42;
		string sOut = mConsole(() =>
		{
			mClick("Facebook", "mShareGameInfo");
			mClick("Facebook", "mShareHighscore");
		});
		Assert.Contains("showDialog(stream.publish, link=http://www.frostbyte-studio.example/santaschristmasslam/, name=Get the game and help me save Christmas!", sOut);
		Assert.Contains("name=Beat my Highscore of: 42, picture=http://www.frostbyte-studio.example/_icons/XMas2014Icon.jpg", sOut);
	}

	/// <summary>
	/// mLoadAd requests once; the first mShowAd shows once and the second shows nothing.
	/// </summary>
	[Fact]
	public void Ads_LoadAndShowAnInterstitial_AndAFailedLoadAsksAgain()
	{
		string sOut = mConsole(() =>
		{
			mClick("AllPlatformsAdManager", "mLoadAd");
			mClick("AllPlatformsAdManager", "mShowAd");
			mClick("AllPlatformsAdManager", "mShowAd");
			// The failure callback must trigger a second request, after which an interstitial is
			// ready.
			AdMobAndroidManager.interstitialFailedToReceiveAd("no fill");
		});
		// Occurrences are counted as pieces minus one: a text holding the marker twice splits into
		// 3 pieces.
		Assert.Equal(2, sOut.Split("AdMobAndroid.requestInterstital(YOUR_ADMOB_INTERSTITIAL_ID)").Length - 1);
		Assert.Equal(1, sOut.Split("interstitial shown").Length - 1);
		Assert.True(AdMobAndroid.isInterstitalReady());
	}

	/// <summary>
	/// Sliders mirror house HP (4 of 10) and super shots (30 of 100). The pause text appears and
	/// clears with the toggle.
	/// </summary>
	[Fact]
	public void Hud_BarsFollowHpAndSuperShots_PauseTextShows_AndTheTutorialFadesInAndOutOnce()
	{
		mStartGame();
		gameHandler.iHouseHP = 4;
		gameHandler.iSuperShotsLeft = 30;
		mClick("GameHandler", "togglePause");
		Host.Frame(1f / 60);
		Assert.Equal((4f, 10f), (mFind<Slider>("HouseHPSlider").value, mFind<Slider>("HouseHPSlider").maxValue));
		Assert.Equal((30f, 100f), (mFind<Slider>("SnowballSlider").value, mFind<Slider>("SnowballSlider").maxValue));
		Assert.Equal("Game Paused", mFind<Text>("TextGamePaused").text);
		mClick("GameHandler", "togglePause");
		Host.Frame(1f / 60);
		Assert.Equal("", mFind<Text>("TextGamePaused").text);

		Text txtTutorial = mFind<Text>("TextTutorial");
		// Time since the match started is about 0.133 s before this run, giving checkpoints near
		// 4.63 s (hidden), 7.13 s (shown), 15.33 s (hidden again) and 21.33 s (still hidden).
		Host.Run(4.5f);
		Assert.Equal(0, txtTutorial.color.a);
		Host.Run(2.5f);
		Assert.Equal(1, txtTutorial.color.a);
		Host.Run(8.2f);
		Assert.Equal(0, txtTutorial.color.a);
		Host.Run(6);
		Assert.Equal(0, txtTutorial.color.a);
	}

	[Fact]
	public void About_PressInsideSlidesDownWithTheInSound_AndLettingGoSlidesUpWithTheOutSound()
	{
		// No match is running here. A press at (700, 470) must spawn the in sound within a frame,
		// and the release the out sound.
		Host.Press(700, 470);
		Host.Frame(1f / 60);
		Assert.NotNull(GameObject.Find("SoundAboutIn(Clone)"));
		Host.Release();
		Host.Frame(1f / 60);
		Assert.NotNull(GameObject.Find("SoundAboutOut(Clone)"));
	}

	[Fact]
	public void Camera_FollowsTheStatesTarget_CanvasesAndBoundsFitTheScreen_AndTiltMovesTheScenery()
	{
		// The canvas width must equal 800 / 480 × 10, about 16.667.
		Assert.Equal(800f / 480 * 10, GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta.x, 3);
		Assert.Equal(1, mFind<SpriteRenderer>("BackgroundSprite").sortingLayerID);
		mStartGame();
		Host.Run(5);
		// Five seconds into a match the camera sits near x = 10. LevelBounds and SpawnPosition2
		// sit 1 unit left of the screen's left edge.
		Assert.Equal(10, Camera.main.transform.position.x, 1);
		float fLeftEdge = Camera.main.ScreenToWorldPoint(Vector3.zero).x;
		Assert.Equal(fLeftEdge - 1, GameObject.Find("LevelBounds").transform.position.x, 2);
		Assert.Equal(fLeftEdge - 1, GameObject.Find("SpawnPosition2").transform.position.x, 2);

		mClick("GameHandler", "mSetGameState", 3);
		// The copy is made before the tilt, turned 30 degrees about z, to check that tilting keeps
		// its z angle.
		GameObject goTurned = (GameObject)Object.Instantiate(GameObject.Find("Snowflakes"), Vector3.zero, Quaternion.Euler(0, 0, 30));
		Host.Tilt(0.5f, 0);
		Host.Run(5);
		// In state 3 the camera moves near x = 22. A tilt of 0.5 shifts Background left of 9.9 and
		// turns Snowflakes to 357.5 degrees about y, which Unity reports in the 0–360 range.
		Assert.Equal(22, Camera.main.transform.position.x, 1);
		Assert.True(GameObject.Find("Background").transform.position.x < 9.9f);
		Assert.Equal(357.5f, GameObject.Find("Snowflakes").transform.rotation.eulerAngles.y, 2);
		Assert.Equal(30, goTurned.transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void MusicAndEffects_MenuMusicOutsideTheGame_IngameMusicInIt_AndOneShotsRemoveThemselves()
	{
		// Menu music plays before the match and in-game music during it; the Rudolph animator's
		// flag is already set after building.
		Assert.Equal((true, false), (mFind<AudioSource>("MusicMenu").isPlaying, mFind<AudioSource>("MusicIngame").isPlaying));
		Assert.True(mFind<Animator>("RudolphGameOverSprite").GetBool("SpawnCollectable"));
		mStartGame();
		Assert.Equal((false, true), (mFind<AudioSource>("MusicMenu").isPlaying, mFind<AudioSource>("MusicIngame").isPlaying));

		mTap(400, 100);
		NinjaBehaviour ninja = mFind<EnemySpawnManager>("EnemySpawnManager").goEnemies[0].GetComponent<NinjaBehaviour>();
		// A tap spawns the throw sound; the ninja's death particles are spawned directly. Both
		// must remove themselves within 0.6 s.
		mSpawn(ninja.goParticlesOnDeath, 0, 0);
		Host.Frame(1f / 60);
		Assert.NotNull(GameObject.Find("SoundThrow(Clone)"));
		Assert.NotNull(GameObject.Find("EffectDeath(Clone)"));
		Host.Run(0.6f);
		Assert.Null(GameObject.Find("SoundThrow(Clone)"));
		Assert.Null(GameObject.Find("EffectDeath(Clone)"));
	}

	[Fact]
	public void Helpers_GatherComponentsOfParentsAndChildren_AndTheMarkerDrawsYellow()
	{
		// The search reaches beyond the given object: HouseHPSlider yields one GuiHouseHPBar and
		// two Sliders, and HouseHPBar yields one Slider.
		Assert.Single(Belvovik.mGetAllComponents<GuiHouseHPBar>(GameObject.Find("HouseHPSlider")));
		Assert.Single(Belvovik.mGetAllComponents<Slider>(GameObject.Find("HouseHPBar")));
		Assert.Equal(2, Belvovik.mGetAllComponents<Slider>(GameObject.Find("HouseHPSlider")).Length);

		// Resetting the color first shows that the yellow comes from the marker's own
		// OnDrawGizmos.
		Gizmos.color = default;
		GameObject.Find("SpawnPosition1").SendMessage("OnDrawGizmos");
		Assert.Equal(Color.yellow, Gizmos.color);
	}
}
