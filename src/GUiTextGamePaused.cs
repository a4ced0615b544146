using UnityEngine;
using UnityEngine.UI;

public class GUiTextGamePaused : MonoBehaviour {

	//Referenzen
	GameHandler gameHandler;
	Text txtPause;
	
	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		txtPause = gameObject.GetComponentInChildren<Text> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Rewritten every frame from the pause flag, so text set elsewhere does not last.
		if (gameHandler.bGamePaused) {
			txtPause.text = "Game Paused";
		} else if (!gameHandler.bGamePaused) {
			txtPause.text = string.Empty;
		}

	}
}
