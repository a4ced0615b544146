using UnityEngine;
using UnityEngine.UI;

public class GuiSnowballBar : MonoBehaviour {

	//Referenzen
	GameHandler gameHandler;
	Slider slider;

	// Use this for initialization
	void Start () {
		
		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		
		slider = gameObject.GetComponentInChildren<Slider> ();
		slider.minValue = 0;
		// iSuperShotsMax is read once, so a later change will not rescale the bar.
		slider.maxValue = gameHandler.iSuperShotsMax;
	}
	
	// Update is called once per frame
	void Update () {

		slider.value = gameHandler.iSuperShotsLeft;

	}
}
