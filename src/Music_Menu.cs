using UnityEngine;

public class Music_Menu : MonoBehaviour {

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

		// The opposite of Music_Ingame: this track plays in every state except 2, so the two
		// tracks split the states.
		if (gameHandler.iGameState == 2 && source.isPlaying) {
			source.Stop ();
		} else if (gameHandler.iGameState != 2 && !source.isPlaying) {
			source.Play();
		}
		
	}
}
