using UnityEngine;

public class LevelBoundsToCameraLeftEdge : MonoBehaviour {

	private Camera cam;
	private Vector3 v3NewPos = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () 
	{
		v3NewPos = gameObject.transform.position;
		// Keeps this object one world unit left of the camera's left edge, whatever the screen
		// width.
		v3NewPos.x = cam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 1;
		gameObject.transform.position = v3NewPos;
	}
}
