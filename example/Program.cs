// The start: builds the game's scene and does the host's part, reading one host event a line from
// standard input: wait SECONDS, press X Y, release, click OBJECT METHOD [NUMBER], tilt X Y.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scene.mBuild();
		string sLine;
		// Reads until ReadLine gives null at the end of input; each line is one host event.
		while ((sLine = Console.ReadLine()) != null)
		{
			string[] lWords = sLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped, so the input can
			// hold remarks.
			if (lWords.Length == 0 || lWords[0].StartsWith("#"))
			{
				continue;
			}
			switch (lWords[0])
			{
				case "wait":
					// Only wait prints, and only after its frames have run: wait 1.5 runs 90
					// frames of 1/60 s and then prints one status line.
					Host.Run(mNumber(lWords[1]));
					Console.WriteLine(mStatus());
					break;
				case "press":
					Host.Press(mNumber(lWords[1]), mNumber(lWords[2]));
					break;
				case "release":
					Host.Release();
					break;
				case "click":
					// Finds the active object by name and calls the method on each of its
					// behaviours, passing the whole number if one is given and null if not. A name
					// with no active object gives null from Find, so the call throws.
					GameObject.Find(lWords[1]).SendMessage(lWords[2], lWords.Length > 3 ? int.Parse(lWords[3]) : null);
					break;
				case "tilt":
					Host.Tilt(mNumber(lWords[1]), mNumber(lWords[2]));
					break;
				default:
					Console.WriteLine("unknown event: " + sLine);
					break;
			}
		}
	}

	/// <summary>
	/// Invariant culture, so that 0.5 reads as a half whatever the machine's locale.
	/// </summary>
	static float mNumber(string sWord) => float.Parse(sWord, CultureInfo.InvariantCulture);

	/// <summary>
	/// An object that is not found gives "" because a null text is appended as empty.
	/// </summary>
	static string mText(string sName) => "\"" + GameObject.Find(sName)?.GetComponent<Text>().text + "\"";

	static string mStatus()
	{
		GameHandler gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		// The part after | reads the HUD's texts, so what the screen shows can be set against the
		// handler's values before it.
		return string.Format(CultureInfo.InvariantCulture, "t={0:0.00} state={1} paused={2} wave={3} score={4} highscore={5} hp={6} super={7} enemies={8} | score={9} highscore={10} title={11} description={12} pause={13}",
			Time.time, gameHandler.iGameState, gameHandler.bGamePaused, GameObject.Find("EnemySpawnManager").GetComponent<EnemySpawnManager>().iWaveNo,
			gameHandler.iScore, gameHandler.iHighscore, gameHandler.iHouseHP, gameHandler.iSuperShotsLeft, GameObject.FindGameObjectsWithTag("Enemy").Length,
			mText("TextScore"), mText("TextHighscore"), mText("TextGameOverTitle"), mText("TextGameOverDescription"), mText("TextGamePaused"));
	}
}
