using UnityEngine;
using UnityEngine.UI;

public class GuiHouseHPBar : MonoBehaviour {

	//Referenzen
	GameHandler gameHandler;
	Slider slider;

	// Use this for initialization
	void Start () {

		gameHandler = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();

		slider = gameObject.GetComponentInChildren<Slider> ();
		slider.minValue = 0;
		// The HP read at start becomes the bar's maximum, and later values are shown against it.
		slider.maxValue = gameHandler.iHouseHP;

	}

	// Update is called once per frame
	void Update () {

		slider.value = gameHandler.iHouseHP;

	}
}
