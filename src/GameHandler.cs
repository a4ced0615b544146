/*
 * Holds the shared game state that other scripts poll and change: state number, pause flag, score,
 * super shots, gun power and house HP. A reset clears the counters and raises bResetGame for one
 * second, which enemies watch for to remove themselves.
 */
using UnityEngine;
using System.Collections;

public class GameHandler : MonoBehaviour {

	public int iCameraAtPosiion = 0;

	public int iGameState = 1;
	public bool bGamePaused = false;
	public int iScore;
	public int iHighscore;

	public int iSuperShotsMax = 100;
	public int iSuperShotsLeft = 0;

	public int iGunPower = 10;

	public int iHouseHP = 10;

	public bool bResetGame = false;

	public void mSetGameState(int iState)
	{
		iGameState = iState; //0: main menu, 2: gameRunning, 3: gameover
	}

	public void mResetGame()
	{
		iSuperShotsLeft = 0;
		iScore = 0;
		iHouseHP = 10;
		StartCoroutine("crResetGame");
	}

	private IEnumerator crResetGame()
	{
		bResetGame = true;
		yield return new WaitForSeconds(1);
		bResetGame = false;
		yield return null;
	}

	public void togglePause()
	{
		if(iGameState != 2)
		{
			return;
		}

		if(bGamePaused)
		{
			bGamePaused = false;
		}
		else
		{
			bGamePaused = true;
		}
	}
}
