/*
 * Offsets an object from its start opposite to the device's accelerometer tilt, scaled by
 * sensitivity; each axis can be switched off.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

	private float xTilt;
	private float yTilt;

	public bool bHorizotal = true;
	public bool bVertical = true;

	private Vector3 targetPos = Vector3.zero;
	private Vector3 originalPos = Vector3.zero;

    public float sensitivity = 1f;
    public float smoothSpeed = 0.5f;

	void Start () 
	{
		originalPos = gameObject.transform.position;
	}

	void Update()
	{
		if (bHorizotal)
		{
			xTilt = -Input.acceleration.x;
		}
		if (bVertical)
		{
			yTilt = -Input.acceleration.y;
		}

		targetPos = new Vector3(originalPos.x + xTilt*sensitivity, originalPos.y + yTilt*sensitivity, originalPos.z);
		
		// With smoothSpeed 0.5 at 60 fps, each frame closes about 0.8% of the remaining gap.
		transform.position = Vector3.Lerp(transform.position, targetPos, smoothSpeed*Time.deltaTime);

	}

}
