/*
 * Sets the width of each listed RectTransform to the main camera's visible world width. The width
 * is measured between the left and right screen edges at the bottom.
 */
using UnityEngine;

public class GuiCanvasSizeAdaption : MonoBehaviour {

	//Publich
	public RectTransform[] canvas;

	// Use this for initialization
	void Start () {

		Camera camera = Camera.main;

		float left = camera.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
		float right = camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;

		float width = Mathf.Abs(right-left);

		foreach (RectTransform rt in canvas) {

			Vector2 size = rt.sizeDelta;
			size.x = width;
			rt.sizeDelta = size;

		}
	}
}
