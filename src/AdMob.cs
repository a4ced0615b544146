/*
 * Requests and shows Android interstitial ads through AdMobAndroid. Both steps are skipped when
 * the saved IsFacebookConnected flag equals 1, which is logged as premium. While the component is
 * enabled, it listens for failed interstitial loads and requests a new one each time, so loading
 * keeps retrying.
 */
using UnityEngine;

public class AdMob : MonoBehaviour {

	#region Variabeln
	//Referenzen
	GameHandler gameHandler;

	//AdMob
	bool bAdIsPresent;

	string sAdMobID = "YOUR_ADMOB_INTERSTITIAL_ID";

	#endregion

	#region Awake/Sleep

	void OnEnable()		{

		// Android Events
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		
	}
	
	
	void OnDisable()	{

		// Android Events
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		
	}

	void interstitialFailedToReceiveAdEvent( string error )	{

		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
		// Requests again at once with no delay; the premium check in mLoadAd still applies, so
		// connected players never retry.
		mLoadAd ();
		
	}


	#endregion

	#region Start/Update

	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

	}

	#endregion

	#region AdMob Functions

	public void mLoadAd(){

		if(PlayerPrefs.GetInt("IsFacebookConnected")!=1){
			AdMobAndroid.requestInterstital( sAdMobID );
		}else{
		Debug.Log ("Player is Premium, dont show ads");
		}

	}
	
	public void mShowAd(){

		if(PlayerPrefs.GetInt("IsFacebookConnected")!=1){
			// Displays only an interstitial that has already finished loading; if none is ready,
			// nothing is shown and no new request is made.
			if( AdMobAndroid.isInterstitalReady() )
				AdMobAndroid.displayInterstital();
		}else{
		Debug.Log ("Player is Premium, dont show ads");
		}

	}


	#endregion
}
