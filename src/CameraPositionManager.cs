/*
 * Slides the camera sideways toward one of three target objects, chosen by the shared
 * GameHandler.iGameState: 1 is left, 2 is middle and 3 is right. One coroutine runs at a time.
 * Each loops while its state holds, then starts the coroutine for the new state and ends. Only x
 * changes.
 */
using UnityEngine;
using System.Collections;

public class CameraPositionManager : MonoBehaviour {

	#region Variabeln

	//Public
	public GameObject[] goTargetPositions;
	/// <summary>
	/// Lerp factor per second. At 2 and 60 fps, each frame covers about 3% of the remaining gap, so
	/// the camera eases in.
	/// </summary>
	public float fGotoSpeed = 2f;

	//Referenzen
	GameHandler gameHandler;

	//Private
	Vector3 v3Pos = Vector3.zero;

	#endregion

	#region Start / Update

	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

		StartCoroutine ("crGotoLeft");

	}

	#endregion

	#region Coroutines

	IEnumerator crGotoLeft(){

		while (gameHandler.iGameState == 1) {
			mGotoPosition (goTargetPositions [0].transform.position);
			yield return null;
		}

		// A state outside 1 to 3 starts no coroutine, so the camera stops following from then on.
		if (gameHandler.iGameState == 2) {
			StartCoroutine ("crGotoMiddle");
		}else if(gameHandler.iGameState == 3){
			StartCoroutine("crGotoRight");
		}

		yield return null;
	}

	IEnumerator crGotoMiddle(){

		while (gameHandler.iGameState == 2) {
			mGotoPosition (goTargetPositions [1].transform.position);
			yield return null;
		}
		
		if (gameHandler.iGameState == 1) {
			StartCoroutine ("crGotoLeft");
		}else if(gameHandler.iGameState == 3){
			StartCoroutine("crGotoRight");
		}
		
		yield return null;

	}

	IEnumerator crGotoRight(){

		while (gameHandler.iGameState == 3) {
			mGotoPosition (goTargetPositions [2].transform.position);
			yield return null;
		}
		
		if (gameHandler.iGameState == 1) {
			StartCoroutine ("crGotoLeft");
		}else if(gameHandler.iGameState == 2){
			StartCoroutine("crGotoMiddle");
		}
		
		yield return null;

	}

	#endregion

	#region Aditional Functions

	void mGotoPosition(Vector3 v3TargetPosition){

		v3Pos = transform.position;
		v3Pos.x = v3TargetPosition.x;

		// The target differs from the current position only in x, so height and depth are kept.
		transform.position = Vector3.Lerp (transform.position, v3Pos, fGotoSpeed * Time.deltaTime);

	}

	#endregion
}
