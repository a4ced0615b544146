/*
 * Checks the edge cases behind the feature tests, using the same fresh scene per test. They cover
 * wave numbers beyond the table, a ninja's pause and house contact, a snowball that hits nothing,
 * the super-shot cap, game-over texts and ads while connected.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : SceneTest
{
	/// <summary>
	/// Waves 30 and 31 must both draw the last row: 60 + 100 + 80 = 240, less the one enemy already
	/// spawned, leaves 239. The gap's x must be 1.94 for wave 30 and 2 for wave 31.
	/// </summary>
	[Theory]
	[InlineData(30, 1.94f)]
	[InlineData(31, 2f)]
	public void WavesPastThirty_TakeTheLastTableRow_AndStopShrinkingTheGaps(int iWave, float fGapMin)
	{
		EnemySpawnManager spawner = mFind<EnemySpawnManager>("EnemySpawnManager");
		spawner.iWaveNo = iWave;
		mStartGame();
		Host.Run(2);
		Assert.Equal(60 + 100 + 80 - 1, spawner.iEnemyAmount.Sum());
		Assert.Equal(fGapMin, spawner.v2SpawFrequency.x, 3);
	}

	[Fact]
	public void Ninja_PauseFreezesAndResumesIt_AtTheHouseItCostsOneHpAndEndsTheGameAtZero_ResetRemovesIt()
	{
		mStartGame();
		// A red ninja is placed at (15.5, -1.6). Pausing must zero its x velocity and hold its
		// position; resuming must bring the velocity back above 0.5.
		GameObject goRed = mSpawn(mFind<EnemySpawnManager>("EnemySpawnManager").goEnemies[1], 15.5f, -1.6f);
		Host.Run(0.3f);
		mClick("GameHandler", "togglePause");
		Host.Frame(1f / 60);
		float fX = goRed.transform.position.x;
		Host.Run(1);
		Assert.Equal((0f, fX), (goRed.rigidbody2D.velocity.x, goRed.transform.position.x));
		mClick("GameHandler", "togglePause");
		Host.Frame(1f / 60);
		Assert.True(goRed.rigidbody2D.velocity.x > 0.5f);

		// With 1 HP left, contact within a second drops HP to 0 and switches to state 3. The ninja
		// loses its tag and its collider, and a reset destroys it within a frame.
		gameHandler.iHouseHP = 1;
		Host.Run(1);
		Assert.Equal((0, 3), (gameHandler.iHouseHP, gameHandler.iGameState));
		Assert.Equal(("Untagged", true), (goRed.tag, goRed.collider2D == null));

		mClick("GameHandler", "mResetGame");
		Host.Frame(1f / 60);
		Assert.True(goRed == null);
	}

	[Fact]
	public void Snowball_ThatMeetsNoEnemy_GoesWithoutHitEffects()
	{
		mStartGame();
		// A snowball spawned at LevelBounds must vanish within one frame, with no hit effect or
		// hit sound.
		mSpawn(mFind<PlayerShotgun2D>("Santa").goSnowball, GameObject.Find("LevelBounds").transform.position.x, -1.6f);
		Host.Frame(1f / 60);
		Assert.Null(GameObject.Find("Snowball(Clone)"));
		Assert.Null(GameObject.Find("EffectHit(Clone)"));
		Assert.Null(GameObject.Find("SoundHit(Clone)"));
	}

	[Fact]
	public void Stars_RefillStopsAtTheMax_AndNoneSpawnAtTheMax()
	{
		mStartGame();
		// From 95, a pickup stops at 100. At the cap no StarSpawn may appear within 12 s (720
		// frames).
		gameHandler.iSuperShotsLeft = 95;
		Assert.True(mRunUntil(() => GameObject.Find("Star(Clone)") != null, 8));
		mTap(496, 384);
		Assert.Equal(100, gameHandler.iSuperShotsLeft);
		Assert.False(mRunUntil(() => GameObject.Find("StarSpawn(Clone)") != null, 12));
	}

	/// <summary>
	/// Rows cover a regular score under the highscore, a zero score, and a score above the
	/// highscore.
	/// </summary>
	[Theory]
	[InlineData(150, 500, "HoHoHo! Not bad!", "gifts saved!")]
	[InlineData(0, 500, "Oh No!", "All gifts are lost!")]
	[InlineData(150, 0, "You hit the Highscore!", "Share this with your friends!")]
	public void GameOver_TitleAndDescription_ForRegularZeroAndHighscore(int iScore, int iHighscore, string sTitle, string sDescription)
	{
		mStartGame();
		gameHandler.iHighscore = iHighscore;
		gameHandler.iScore = iScore;
		mClick("GameHandler", "mSetGameState", 3);
		Host.Run(0.1f);
		Assert.Equal((sTitle, sDescription), (mFind<Text>("TextGameOverTitle").text, mFind<Text>("TextGameOverDescription").text));
	}

	[Fact]
	public void Ads_AreNeitherLoadedNorShown_WhileFacebookIsConnected()
	{
		// With the connected flag set to 1, neither a request nor a show may be printed.
		PlayerPrefs.SetInt("IsFacebookConnected", 1);
		string sOut = mConsole(() =>
		{
			mClick("AllPlatformsAdManager", "mLoadAd");
			mClick("AllPlatformsAdManager", "mShowAd");
		});
		Assert.DoesNotContain("requestInterstital", sOut);
		Assert.DoesNotContain("interstitial shown", sOut);
	}
}
