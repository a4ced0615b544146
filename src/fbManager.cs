/*
 * Opens Facebook feed dialogs on Android through the Prime31 FacebookAndroid plugin, sharing
 * either game info or the highscore. Start initialises the plugin, logs out, initialises again and
 * then finds GameHandler. Both share methods pass four strings to a coroutine that opens a
 * stream.publish dialog. The highscore share appends GameHandler.iHighscore to its description.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class fbManager : MonoBehaviour {
	
	GameHandler gameHandler;

	// strings for Info Share
	string sTxtInfoURLImage = "http://www.frostbyte-studio.example/_icons/XMas2014Icon.jpg";
	string sTxtInfoURLImageDescription = "HoHoHo! Check out the latest Game by Frostbyte Studio called Santas Christmas Slam...";
	string sTxtInfoURL = "http://www.frostbyte-studio.example/santaschristmasslam/";
	string sTxtInfoURLDescription = "Get the game and help me save Christmas!";

	// strings for Highscore Share
	string sTxtHighscoreURLImage = "http://www.frostbyte-studio.example/_icons/XMas2014Icon.jpg";
	string sTxtHighscoreURLImageDescription = "HoHoHo! I reached a new highscore in Santas Christmas Slam!";
	string sTxtHighscoreURL = "http://www.frostbyte-studio.example/santaschristmasslam/";
	/// <summary>
	/// The score is appended as a number; 1200 gives "Beat my Highscore of: 1200".
	/// </summary>
	string sTxtHighscoreURLDescription = "Beat my Highscore of: ";

	
	void Start(){

		FacebookAndroid.init(true);
		FacebookAndroid.logout ();

		FacebookAndroid.init(true);

		// mShareHighscore reads gameHandler, so it needs Start to have run first.
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		
	}

	public void mShareHighscore(){

		Debug.Log("\n Andoird: Share Highscore \n");

		StartCoroutine(crConnectToFacebook(sTxtHighscoreURLImage, sTxtHighscoreURLImageDescription, sTxtHighscoreURL, sTxtHighscoreURLDescription + gameHandler.iHighscore.ToString()));

	}
	
	public void mShareGameInfo()
	{
		
		Debug.Log("\n Andoird: Share Info \n");

		StartCoroutine(crConnectToFacebook(sTxtInfoURLImage, sTxtInfoURLImageDescription, sTxtInfoURL, sTxtInfoURLDescription));
		
	}

	IEnumerator crConnectToFacebook(string sLinkImg, string sDescImg, string sLink, string sDesc){

		// The image description goes into caption and the text description into name.
		Dictionary<string,string> parameters = new Dictionary<string,string>()
		{
			{"link", sLink},
			{"name", sDesc},
			{"picture", sLinkImg },
			{"caption", sDescImg }
		};
		
		FacebookAndroid.showDialog( "stream.publish", parameters );
		
		// The dialog opens before the first yield, so the coroutine has nothing left to do.
		yield return null;
	}

	/// <summary>
	/// Logs the error if one is given; otherwise dumps the result through Prime31.Utils.
	/// </summary>
	void completionHandler( string error, object result ) {

		if( error != null ) {
			Debug.LogError( error );
		}
		else {
			Prime31.Utils.logObject( result );
		}

	}
}
