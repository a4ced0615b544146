/*
 * Runs the game-over screen. Outside game state 3, it hides the menu and Facebook buttons and
 * starts a coroutine that waits for state 3. The coroutine then sets the texts, waits two seconds
 * and counts the score up in about 100 steps. On a highscore with Facebook connected, it shares
 * the score, then shows the buttons again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GuiGameOver : MonoBehaviour {

	#region Variabeln

	//Public
	public Text txtScore;

	public Text txtTitle;
	public Text txtDescription;

	public GameObject goButtonMenu;
	public GameObject goButtonFacebook;

	//Referenzen
	GameHandler gameHandler;

	//Private
	bool bIsRunning;
	
	int iScore;
	int iScoreNow;
	int iScoreStep;

	string sTextTitleRegular = "HoHoHo! Not bad!";
	string sTextTitleHighscore = "You hit the Highscore!";
	string sTextTitleBad = "Oh No!";

	string sTextDescRegular = "gifts saved!";
	string sTextDescHighscore = "Share this with your friends!";
	string sTextDescBad = "All gifts are lost!";

	#endregion
	
	#region Start/Update
	
	// Use this for initialization
	void Start () {
		
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

	}
	
	// Update is called once per frame
	void Update () {

		// bIsRunning is set during StartCoroutine, before the first yield, so the next frame does
		// not start a second run.
		if (!bIsRunning && gameHandler.iGameState != 3) {

			goButtonMenu.SetActive(false);
			goButtonFacebook.SetActive(false);

			StartCoroutine ("crCountScore");
		}

	}

	#endregion
	#region Coroutines

	IEnumerator crCountScore(){

		bIsRunning = true;

		while (gameHandler.iGameState != 3) {
			yield return null;
		}

		mCalculateCountStep ();
		mSetText ();

		yield return new WaitForSeconds (2f);

		// Each step waits 0.02 s. A score of 250 gives step 2, so 125 steps take at least 2.5 s.
		while (iScoreNow < iScore) {

			iScoreNow += iScoreStep;

			// Example: 350 gives step 3; 348 plus 3 makes 351, which is clamped to 350.
			if(iScoreNow > iScore)
				iScoreNow = iScore;

			txtScore.text = iScoreNow.ToString();

			yield return new WaitForSeconds(0.02f);

		}

		//Share on Facebook if highscore and fb is connected
		if (iScore == gameHandler.iHighscore && PlayerPrefs.GetInt ("IsFacebookConnected") == 1)
			GameObject.Find ("Facebook").GetComponentInChildren<fbManager> ().mShareHighscore ();

		goButtonMenu.SetActive (true);
		goButtonFacebook.SetActive (true);

		// Once cleared, the next Update starts a fresh run only after the state leaves 3.
		bIsRunning = false;

		yield return null;
	}

	#endregion
	#region Aditional Functions

	void mCalculateCountStep(){

		iScore = gameHandler.iScore;
		iScoreNow = 0;
		// Integer division: scores under 100 give 0, which is raised to 1.
		iScoreStep = iScore / 100;

		if (iScoreStep < 1)
			iScoreStep = 1;

	}

	void mSetText(){

		txtScore.text = iScoreNow.ToString();

		// The highscore check comes first, so a score of 0 that equals a highscore of 0 shows the
		// highscore texts.
		if(iScore == gameHandler.iHighscore){
			txtTitle.text = sTextTitleHighscore;
			txtDescription.text = sTextDescHighscore;
		}else if(iScore == 0){
			txtTitle.text = sTextTitleBad;
			txtDescription.text = sTextDescBad;
		}else{
			txtTitle.text = sTextTitleRegular;
			txtDescription.text = sTextDescRegular;
		}

	}

	#endregion
}
