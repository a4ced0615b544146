using UnityEngine;

public class Rotation : MonoBehaviour {
	
	private float xTilt;
	private float yTilt;

	private Quaternion targetRot;
	private Quaternion originalRot;

    public float sensitivity = 5f;
    public float smoothSpeed = 1f;

	void Start () 
	{
		originalRot = gameObject.transform.rotation;
	}
	
	void FixedUpdate()
	{
        xTilt = -Input.acceleration.x;
        yTilt = -Input.acceleration.y;

        // Reads the raw quaternion components, not Euler angles, as base angles. Tilt x drives yaw
        // and tilt y drives pitch.
        targetRot = Quaternion.Euler(originalRot.x + yTilt*sensitivity, originalRot.y + xTilt*sensitivity, originalRot.z);

       
        // With smoothSpeed 1 the Lerp returns targetRot, so there is no smoothing.
        gameObject.transform.rotation = Quaternion.Lerp(originalRot, targetRot, smoothSpeed);
		
	}
	
}
