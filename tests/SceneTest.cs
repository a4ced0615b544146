/*
 * Gives every test a freshly built scene. xUnit constructs the class once per test, and the
 * constructor empties PlayerPrefs before calling mBuild. The helpers then reach objects by name,
 * send them messages and step Host time in 1/60 s frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets the example's scene, fresh, with PlayerPrefs empty and one frame run.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// Reassigned by every mBuild, because Host.Clear drops the previous scene's objects.
	/// </summary>
	protected GameHandler gameHandler;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		mBuild();
	}

	/// <summary>
	/// Unlike the constructor, this keeps PlayerPrefs, so a test can rebuild and check what the
	/// scene loads.
	/// </summary>
	protected void mBuild()
	{
		Host.Clear();
		Scene.mBuild();
		Host.Frame(1f / 60);
		gameHandler = mFind<GameHandler>("GameHandler");
	}

	protected static T mFind<T>(string sName) => GameObject.Find(sName).GetComponent<T>();

	/// <summary>
	/// The optional value is passed as the message's argument, for example game state 2 or 3.
	/// </summary>
	protected static void mClick(string sName, string sMethod, object oNumber = null) => GameObject.Find(sName).SendMessage(sMethod, oNumber);

	protected static void mStartGame()
	{
		mClick("GameHandler", "mSetGameState", 2);
		Host.Run(0.1f);
	}

	/// <summary>A finger down for one frame, then up.</summary>
	protected static void mTap(float fX, float fY)
	{
		Host.Press(fX, fY);
		Host.Frame(1f / 60);
		Host.Release();
	}

	/// <summary>
	/// Runs at most fSeconds × 60 frames and stops early once the condition holds; 8 s allows 480
	/// frames. The final check makes a condition that is already true return true with no frame
	/// run.
	/// </summary>
	protected static bool mRunUntil(Func<bool> bDone, float fSeconds)
	{
		for (int i = 0; i < fSeconds * 60 && !bDone(); i++)
		{
			Host.Frame(1f / 60);
		}
		return bDone();
	}

	protected static GameObject[] mEnemies() => GameObject.FindGameObjectsWithTag("Enemy");

	/// <summary>
	/// The clone gets z = 0 and no rotation; tests find it by the "(Clone)" name Unity gives it.
	/// </summary>
	protected static GameObject mSpawn(GameObject goPrefab, float fX, float fY) => (GameObject)UnityEngine.Object.Instantiate(goPrefab, new Vector3(fX, fY), Quaternion.identity);

	protected static string mConsole(Action action)
	{
		TextWriter twBefore = Console.Out;
		var sw = new StringWriter();
		Console.SetOut(sw);
		try
		{
			action();
		}
		finally
		{
			// Restoring in finally keeps a throwing action from leaving later output redirected.
			Console.SetOut(twBefore);
		}
		return sw.ToString();
	}
}
