using UnityEngine;

public class SpawnPositionSetter : MonoBehaviour {
	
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
		// Same placement as the level bound: one unit left of the camera's left edge.
		v3NewPos.x = cam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 1;
		gameObject.transform.position = v3NewPos;
	}
}
