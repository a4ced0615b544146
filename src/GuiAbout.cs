/*
 * During game state 1, draws an About texture at the top right. It slides down while pressed and
 * back up when the mouse is released. iDownNow holds the slide offset in pixels and eases each
 * frame toward iDownMax or 0. A sound plays once on each switch between shown and hidden.
 */
using UnityEngine;

public class GuiAbout : MonoBehaviour {

	#region Variablen

	//Public
	public Texture2D txAbout;
	public GameObject goSoundIn;
	public GameObject goSoundOut;

	//Referenzen
	bool bIsShown;
	GameHandler gameHandler;

	//Private
	Rect rAbout;
	
	int iDownMax; 
	int iDownNow;
	
	float fMoveSpeed=10f;

	#endregion
	
	#region Start

	// Use this for initialization
	void Start () {

		rAbout = new Rect (0, 0, 0, 0);

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

	}

	#endregion
	
	#region OnGUI

	void OnGUI()	{

		if (gameHandler.iGameState == 1) {

			mSetPosition ();

			GUI.DrawTexture (rAbout, txAbout);

			// Input.mousePosition counts y up from the bottom, while GUI rects count y down from
			// the top, so y is flipped before the hit test.
			if (rAbout.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && Input.GetMouseButton (0)) {
				mMoveDown ();
			}	

			if(!Input.GetMouseButton(0)){
				mMoveUp ();
			}
				
			
		
		}

	}

	#endregion
	#region Aditional Functions

	void mSetPosition(){
				
		// Scales with screen height: at 1000 px, the texture is drawn at 0.3 * 2 = 60% of its
		// size.
		rAbout.width = txAbout.width * 0.3f * (Screen.height * 0.002f);
		rAbout.height = txAbout.height * 0.3f * (Screen.height * 0.002f);
		
		iDownMax = (int)(rAbout.height * 0.8f);
		
		rAbout.x = Screen.width - rAbout.width - rAbout.width * 0.2f;
		// At rest, 82% of the height is above the screen. Fully lowered by 80%, it still hides 2%.
		rAbout.y = -rAbout.height * 0.82f + iDownNow;
		
	}
	
	void mMoveDown(){

		// The int cast truncates, so the offset stops short of the target once the remaining step
		// is under a pixel.
		iDownNow = (int)(Mathf.Lerp(iDownNow, iDownMax, Time.deltaTime * fMoveSpeed));

		if (!bIsShown) {

			bIsShown = true;
				
			Instantiate(goSoundIn, Vector3.zero, Quaternion.identity);

		}

	}
	
	void mMoveUp(){
		
		iDownNow = (int)(Mathf.Lerp(iDownNow, 0, Time.deltaTime * fMoveSpeed));
		
		if (bIsShown) {

			bIsShown = false;
			
			Instantiate(goSoundOut, Vector3.zero, Quaternion.identity);
			
		}
		
	}

	#endregion
}
