/*
 * Forwards load and show calls to the AdMob component under the scene object named AdMob, looking
 * it up again on every call.
 */
using UnityEngine;

public class AllPlatformsAdManager : MonoBehaviour {


	public void mLoadAd(){

		GameObject.Find ("AdMob").GetComponentInChildren<AdMob> ().mLoadAd ();

	}

	public void mShowAd(){
		
		GameObject.Find ("AdMob").GetComponentInChildren<AdMob> ().mShowAd ();
		
	}
}
