/*
 * Spawns collectables at random positions while play runs. After a random wait, it checks
 * GameHandler. If spawning is allowed, it plays a throw particle effect and a star-rain sound,
 * sets the animator's SpawnCollectable flag and creates the collectable prefab. A second coroutine
 * clears the flag after fSwitchWaitTime.
 */
using UnityEngine;
using System.Collections;

public class CollectableManager : MonoBehaviour {

	#region Variabeln

	//Public
	public GameObject goRudolphThrowParticles;
	public GameObject goThrowEffectSpawn;
	public GameObject goCollectableSpawn;
	public GameObject goSoundStarRain;

	public Vector2 v2XMinMax = Vector2.zero;
	public Vector2 v2YMinMax = Vector2.zero;

	/// <summary>
	/// Seconds between spawn checks, with x as the minimum and y as the maximum.
	/// </summary>
	public Vector2 v2SpawTimeMinMax = Vector2.zero;

	//Referenzen
	GameHandler gameHandler;
	Animator animator;

	//Private
	float fSwitchWaitTime = 1.5f;

	#endregion

	#region Start / Update

	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

		animator = gameObject.GetComponentInChildren<Animator> ();

		StartCoroutine ("crSpawn");

	}

	#endregion

	#region Coroutines

	IEnumerator crSpawn(){

		while (true) {

			yield return new WaitForSeconds (Random.Range(v2SpawTimeMinMax.x, v2SpawTimeMinMax.y));

			// Spawns only in state 2, unpaused, with super shots below both 100 and
			// iSuperShotsMax. A failed check still costs a full new random wait.
			if(gameHandler.iSuperShotsLeft < 100 && gameHandler.iGameState == 2 && !gameHandler.bGamePaused && gameHandler.iSuperShotsLeft < gameHandler.iSuperShotsMax && !gameHandler.bGamePaused){
			mSpawnCollectable();
			}

		}

	}

	#endregion

	#region Aditional Functions

	void mSpawnCollectable(){

		mInstantiateParticleSystemThrow ();

		animator.SetBool ("SpawnCollectable", true);

		mInstantiateNewCollectable ();

		// Clears the flag 1.5 seconds later so the animation can trigger again on the next spawn.
		StartCoroutine ("crChangeState");
	}

	IEnumerator crChangeState(){

		yield return new WaitForSeconds (fSwitchWaitTime);

			animator.SetBool ("SpawnCollectable", false);

	}

	void mInstantiateParticleSystemThrow(){
		
		GameObject goNew = Instantiate (goRudolphThrowParticles, goThrowEffectSpawn.transform.position, goRudolphThrowParticles.transform.rotation) as GameObject;
		// Parented to the spawn point, so the effect moves with it.
		goNew.transform.parent = goThrowEffectSpawn.transform;

		// The sound object is placed at the world origin.
		Instantiate (goSoundStarRain, Vector3.zero, Quaternion.identity);
	}

	void mInstantiateNewCollectable(){
		
		Vector3 v3New = Vector3.zero;
		
		// Random x and y within the configured ranges; z stays 0.
		v3New.x = Random.Range (v2XMinMax.x, v2XMinMax.y);
		v3New.y = Random.Range (v2YMinMax.x, v2YMinMax.y);
		
		if(goCollectableSpawn!=null)
			Instantiate (goCollectableSpawn, v3New, Quaternion.identity);
		
	}

	#endregion


}
