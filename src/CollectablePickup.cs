/*
 * A tappable collectable that grants super shots. Start puts its particle systems on sorting layer
 * 8 and starts a timer that destroys it after fAliveTime. Update also destroys it once none of its
 * particle systems is playing. A click spawns an effect and a sound, adds iSuperShotsToAdd up to
 * iSuperShotsMax, and destroys it.
 */
using UnityEngine;
using System.Collections;

public class CollectablePickup : MonoBehaviour {

	#region Variabeln

	//Public
	public GameObject goPickupEffect;
	public GameObject goPickupSound;

	public int iSuperShotsToAdd = 10;
	public float fAliveTime = 2f;

	//Referenzen
	ParticleSystem[] ps;
	bool bAllDone;
	GameHandler gameHandler;

	#endregion

	#region Start

	// Use this for initialization
	void Start () {
		
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		
		ps = gameObject.GetComponentsInChildren<ParticleSystem> ();
		
		foreach (ParticleSystem p in ps) {
			p.renderer.sortingLayerID = 8;
		}
		
		StartCoroutine ("crKillme");
		
	}

	#endregion

	#region Update

	// Update is called once per frame
	void Update () {

		// Counts as finished until a playing system is found; with no particle systems at all, the
		// object is destroyed on the first frame.
		bAllDone = true;
		
		foreach (ParticleSystem p in ps) {
			if(p.isPlaying){
				bAllDone = false;
			}
		}
		
		if (bAllDone)
			Destroy (gameObject);

	}

	#endregion

	#region Box Collider

	void OnMouseDown(){

		Instantiate (goPickupEffect, transform.position, Quaternion.identity);

		Instantiate (goPickupSound, Vector3.zero, Quaternion.identity);

		// The collider is removed first, so no second click registers before Destroy takes effect
		// at the end of the frame.
		Destroy(gameObject.collider2D);

		if (gameHandler.iSuperShotsLeft < gameHandler.iSuperShotsMax) {

			gameHandler.iSuperShotsLeft += iSuperShotsToAdd;

			// Example: at 95 of a maximum of 100, adding 10 gives 105, which is cut back to 100.
			if(gameHandler.iSuperShotsLeft > gameHandler.iSuperShotsMax)
			gameHandler.iSuperShotsLeft = gameHandler.iSuperShotsMax;

		}

		Destroy (gameObject);

	}

	#endregion
	#region Coroutines

	IEnumerator crKillme(){
		
		yield return new WaitForSeconds(fAliveTime);
		
		Destroy (gameObject);

	}

	#endregion

}
