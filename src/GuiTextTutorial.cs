/*
 * Shows the tutorial text each time play starts. Entering game state 2 hides it at once, fades it
 * in after 5 seconds and fades it out again 8 seconds later. bIsFadedOut limits this to once per
 * entry into state 2 and is reset when state 1 returns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GuiTextTutorial : MonoBehaviour {

	#region Variablen

	//Referenzen
	Text txtTutorial;
	GameHandler gameHandler;

	//Private
	bool bIsFadedOut;

	/// <summary>
	/// Alpha change per second, so a full fade takes 2 seconds.
	/// </summary>
	float fFadeSpeed = 0.5f;

	#endregion
	#region Start/Update

	// Use this for initialization
	void Start () {
	
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		
		txtTutorial = gameObject.GetComponentInChildren<Text> ();

	}

	// Update is called once per frame
	void Update () {

		if (gameHandler.iGameState == 2 && !bIsFadedOut) {
			StartCoroutine ("crFadeOut");
			bIsFadedOut = true;
		}else if(gameHandler.iGameState == 1 && bIsFadedOut){
			bIsFadedOut = false;
		}

	}
	#endregion

	#region Coroutiners

	IEnumerator crFadeOut(){

		mAlphaToZero ();
		yield return new WaitForSeconds (5f);
		// Runs alongside this one; the 2-second fade-in is done before the 8-second wait ends.
		StartCoroutine ("crFadeIn");

		yield return new WaitForSeconds(8f);

		Color col = txtTutorial.color;

		// col is a copy, so the loop tests its own written alpha, not changes made to the text
		// elsewhere.
		while (col.a > 0f) {

			col.a = Mathf.MoveTowards(col.a, 0f, Time.deltaTime * fFadeSpeed);
			txtTutorial.color = col;
			yield return null;
		}
		

		yield return null;

	}

	IEnumerator crFadeIn(){
		
		Color col = txtTutorial.color;
		
		while (col.a < 1f) {
			
			col.a = Mathf.MoveTowards(col.a, 1f, Time.deltaTime * fFadeSpeed);
			txtTutorial.color = col;
			yield return null;
		}
		
		
		yield return null;
		
	}

	#endregion
	#region Additional Functions


	void mAlphaToZero(){

		Color col = txtTutorial.color;
		col.a = 0f;

		txtTutorial.color = col;

	}


	#endregion
	
}
