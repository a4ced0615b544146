/*
 * Shows the score and the highscore, and keeps the highscore in PlayerPrefs under Highscore. Start
 * loads the saved value into the text and GameHandler.iHighscore. Each Update saves and shows a
 * new highscore as soon as the score passes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	//Referenzen
	GameHandler gameHandler;

	public Text txtScore;
	public Text txtHighscore;

	// Use this for initialization
	void Start () {

		mGameLoad ();

		txtScore.text = "0";

	}

	// Update is called once per frame
	void Update () {

		// The comparison is strict, so equalling the highscore saves nothing; each further rise is
		// saved again.
		if (gameHandler.iScore > gameHandler.iHighscore) {

			mHighscoreSave(gameHandler.iScore);
			mSetHighscore(gameHandler.iScore);

			gameHandler.iHighscore = gameHandler.iScore;

		}

		mSetScore (gameHandler.iScore);

	}

	void mSetScore(int iScore){

		txtScore.text = iScore.ToString ();

	}

	void mSetHighscore(int iScore){
		
		txtHighscore.text = iScore.ToString ();
		
	}

	int mHighscoreLoad(){

		// Returns 0 when nothing is saved yet.
		return PlayerPrefs.GetInt ("Highscore");

	}

	void mHighscoreSave(int iScore){

		PlayerPrefs.SetInt ("Highscore", iScore);

	}

	void mGameLoad(){
		
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

		if (txtScore == null)
			Debug.LogError ("You have to set the GUI element txtScore");
		if (txtHighscore == null)
			Debug.LogError ("You have to set the GUI element txtHighscore");

		mSetHighscore (mHighscoreLoad ());
		gameHandler.iHighscore = mHighscoreLoad ();

	}



}
