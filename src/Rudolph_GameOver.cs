using UnityEngine;

public class Rudolph_GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Sets the animator flag once on spawn.
		gameObject.GetComponentInChildren<Animator>().SetBool("SpawnCollectable", true);
	}
}
