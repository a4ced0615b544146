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

        // Tilt x drives yaw and tilt y drives pitch, on top of the starting Euler angles.
        targetRot = Quaternion.Euler(originalRot.eulerAngles.x + yTilt*sensitivity, originalRot.eulerAngles.y + xTilt*sensitivity, originalRot.eulerAngles.z);

       
        // With smoothSpeed 1 the Lerp returns targetRot, so there is no smoothing.
        gameObject.transform.rotation = Quaternion.Lerp(originalRot, targetRot, smoothSpeed);
		
	}
	
}
