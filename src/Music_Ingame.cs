using UnityEngine;

public class Music_Ingame : MonoBehaviour {

	//Referenzen
	AudioSource source;
	GameHandler gameHandler;

	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		source = gameObject.GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Checking isPlaying keeps Play from restarting the track every frame; only a state change
		// toggles it.
		if (gameHandler.iGameState == 2 && !source.isPlaying) {
			source.Play ();
		}else if(gameHandler.iGameState != 2 && source.isPlaying){
			source.Stop();
		}

	}
}
