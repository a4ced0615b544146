using UnityEngine;

public class AudioDestroyAfterPlay : MonoBehaviour {

	//Referenzen
	private AudioSource source;

	// Use this for initialization
	void Start () {

		source = gameObject.GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Also destroys on the first frame if the source is not already playing.
		if (!source.isPlaying)
			Destroy (gameObject);

	}
}
