/*
 * Throws snowballs while the game runs unpaused. A tap in the lower two thirds of the screen
 * throws one snowball where the cannon points; holding there past 0.3 s fires super shots, at most
 * one per 0.05 s, while any remain. Shots turn the cannon and reset the dampening timer; idle time
 * eases it back toward v3AngleMin.
 */
using UnityEngine;
using System.Collections;

public class PlayerShotgun2D : MonoBehaviour {

	//Variables - public
	public GameObject goCannon;
	public GameObject goSnowball;
	public float fSnowballSpeed = 10;
	/// <summary>
	/// The cannon's z angle runs from v3AngleMin (180) toward v3AngleMax (90).
	/// </summary>
	public Vector3 v3AngleMin = new Vector3(0,0,180);
	public Vector3 v3AngleMax = new Vector3(0,0,90);
	public Vector3 v3AngleAdd = new Vector3(0,0,1);
	public Vector3 v3AngleAddSuper = new Vector3(0,0,0.01f);
	public float fAngleDampening = 0.1f;
	public GameObject goSoundThrowSnowball;

	//Variables - private
	private GameHandler gameHandler;
    private float fDampeningTimer;
    private float fDampeningSwitch = 0.05f;
    private float fSuperShotTimer;
	private float fSuperShotSwitch = 0.3f;
	private float fSuperShotFrequency = 0.05f;
    private bool bSuperShotEnabled = true;


	private Animator animator;


	// Use this for initialization
	void Start () 
	{
		gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		animator = gameObject.GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(gameHandler.bGamePaused || gameHandler.iGameState != 2)
		{
			return;
		}

		//1. Get Input
		if(Input.GetMouseButtonDown(0) && mCheckInputRect()==true)
		{
			//normalShot
			mFireShot(false, v3AngleAdd);
		}
		else if (Input.GetMouseButton(0) && gameHandler.iSuperShotsLeft>0 && mCheckInputRect() == true) //Superspam
		{
			// The hold timer resets only when input stops, so past 0.3 s every frame tries a super
			// shot.
			fSuperShotTimer += Time.deltaTime;
			if(fSuperShotTimer >= fSuperShotSwitch)
			{	
				mFireShot(true, v3AngleAddSuper);
			}
		}
		else //Input = none
		{
			// After 0.05 s without a shot, the cannon starts swinging back each frame.
			fDampeningTimer += Time.deltaTime;
			fSuperShotTimer = 0;

			if(fDampeningTimer >= fDampeningSwitch)
			{
				mSubAngle();
			}
		}
	}

	private bool mCheckInputRect()
	{
		// Screen y is measured from the bottom, so only the lower two thirds accept throws.
		if(Input.mousePosition.y < Screen.height * 0.66f)
		{
			return true;
		}

		return false;
	}

	private void mPlayThrowSound()
	{
		Instantiate(goSoundThrowSnowball, Vector3.zero, Quaternion.identity);
	}

	private void mFireShot(bool bSuperShot, Vector3 v3Angle)
	{
		// Restarting keeps isThrowing true for a full 0.1 s after the latest shot.
		StopCoroutine("crSantaThrow");
		StartCoroutine("crSantaThrow");
		// A super shot request during the delay only plays the animation.
		if(bSuperShot && bSuperShotEnabled)
		{
			mPlayThrowSound();
			bSuperShotEnabled = false;
			StartCoroutine("crShotDelay");
			gameHandler.iSuperShotsLeft--;
			mInstantiateProjectile();
			mAddAngle(v3Angle);
		}
		else if (!bSuperShot)
		{
			mPlayThrowSound();
			mInstantiateProjectile();
			mAddAngle(v3Angle);
		}
	}

	private void mInstantiateProjectileFingerDirection()
	{
		Vector3 v3Pos = goCannon.transform.position;

		GameObject goInstance = Instantiate(goSnowball, v3Pos, Quaternion.identity) as GameObject;

		goInstance.rigidbody2D.velocity = Vector3.Normalize(Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) - goInstance.transform.position) * fSnowballSpeed;
		Debug.DrawLine(goInstance.transform.position, Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y)));
	}

	private void mInstantiateProjectile()
	{
		Vector3 v3Pos = goCannon.transform.position;
		Quaternion qAngle = goCannon.transform.rotation;

		GameObject goInstance = Instantiate(goSnowball, v3Pos, qAngle) as GameObject;
		// transform.right follows the cannon's rotation, so the snowball flies where the cannon
		// points.
		goInstance.rigidbody2D.velocity = goInstance.transform.right * fSnowballSpeed;
	}

	private IEnumerator crShotDelay()
	{
		yield return new WaitForSeconds(fSuperShotFrequency);
		bSuperShotEnabled = true;
	}

	private void mAddAngle(Vector3 v3AngleToAdd)
	{
		//Add angle to cannon
		if(goCannon.transform.rotation.eulerAngles.z > v3AngleMax.z)
		{
			// Each shot lowers z by 1, or 0.01 for super shots, while z is above 90.
			goCannon.transform.rotation = Quaternion.Euler(goCannon.transform.rotation.eulerAngles - v3AngleToAdd);
		}

		fDampeningTimer = 0;
	}

	private void mSubAngle()
	{
		// Moves the angles toward v3AngleMin by at most fAngleDampening degrees per second.
		goCannon.transform.rotation = Quaternion.Euler(Vector3.MoveTowards(goCannon.transform.rotation.eulerAngles, v3AngleMin, fAngleDampening*Time.deltaTime));
	}

	private IEnumerator crSantaThrow()
	{
		animator.SetBool("isThrowing", true);
		yield return new WaitForSeconds(0.1f);
		animator.SetBool("isThrowing", false);
	}
}
