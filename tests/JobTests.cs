using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, run through the example's scene.</summary>
public class JobTests : SceneTest
{
	[Fact]
	public void MatchFlow_PausesOnlyWhileRunning_AndResetHoldsItsFlagForOneSecond()
	{
		mClick("GameHandler", "togglePause");
		Assert.False(gameHandler.bGamePaused);
		mStartGame();
		mClick("GameHandler", "togglePause");
		Assert.True(gameHandler.bGamePaused);
		mClick("GameHandler", "togglePause");
		Assert.False(gameHandler.bGamePaused);

		gameHandler.iScore = 12;
		gameHandler.iHouseHP = 0;
		gameHandler.iSuperShotsLeft = 30;
		mClick("GameHandler", "mSetGameState", 3);
		mClick("GameHandler", "togglePause");
		Assert.Equal((3, false), (gameHandler.iGameState, gameHandler.bGamePaused));

		mClick("GameHandler", "mResetGame");
		Assert.Equal((0, 10, 0, true), (gameHandler.iScore, gameHandler.iHouseHP, gameHandler.iSuperShotsLeft, gameHandler.bResetGame));
		Host.Run(0.95f);
		Assert.True(gameHandler.bResetGame);
		Host.Run(0.1f);
		Assert.False(gameHandler.bResetGame);
	}

	[Fact]
	public void About_PressInsideSlidesDownWithTheInSound_AndLettingGoSlidesUpWithTheOutSound()
	{
		Host.Press(700, 470);
		Host.Frame(1f / 60);
		Assert.NotNull(GameObject.Find("SoundAboutIn(Clone)"));
		Host.Release();
		Host.Frame(1f / 60);
		Assert.NotNull(GameObject.Find("SoundAboutOut(Clone)"));
	}
}
