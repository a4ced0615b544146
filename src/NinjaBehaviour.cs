/*
 * Moves one enemy ninja rightward toward a fixed x position and ends it by death or arrival. Start
 * picks a movement coroutine by enemy type, then launches watchers that check each frame for
 * death, arrival, reset and pause. Yellow and red ninjas cycle between accelerating and
 * decelerating coroutines that start each other; blue keeps a constant speed. Death adds the
 * bounty to the score; arrival costs the house one HP and can set game over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NinjaBehaviour : MonoBehaviour {

	//Running Ninja Enemy

	//attributes:
	//enemyType.
	public EnemyType enemyType;

	//health
	public int iHealth = 100;

	//bounty
	public int iBounty = 1;

	//movSpeed
	public float fMovementSpeed = 2;

	//acceleration
	public float fAccelerationSpeed = 3;

	//deacceleration
	public float fDeaccelerationSpeed = 3;

	//runTime
	public float fRunTime = 0.5f;

	//restTime
	public float fRestTime = 0.5f;

	public GameObject goSoundOnDeath;
	public GameObject goParticlesOnDeath;

	public Slider healthBar;

	private Animator animator;
	private GameHandler gameHandler;
	/// <summary>
	/// World x the body must pass before crCheckGameOver counts the ninja as arrived.
	/// </summary>
	private float fTargetPosition = 16;
	private bool bHasPresent;
	/// <summary>
	/// Velocity saved at pause so it can be restored on resume.
	/// </summary>
	private Vector2 v2OldVelocity = Vector2.zero; //For pausing

	// Use this for initialization
	void Awake () 
	{
		animator = gameObject.GetComponentInChildren<Animator>();
	}

	void Start()
	{

		gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

		switch (enemyType)
		{
			case EnemyType.Ninja_Yellow:
				// Yellow and red share the same cycle; in this script they differ only in
				// crCheckIfDead.
				StartCoroutine("crAccelerate"); //start running
				break;
		
			case EnemyType.Ninja_Blue:
				StartCoroutine("crLinearMovement"); //move linear
				break;

			case EnemyType.Ninja_Red:
				StartCoroutine("crAccelerate");
				break;
		}

		// Started after gameHandler is assigned, since crCheckIfReset reads it on its first step.
		StartCoroutine("crCheckIfDead");
		StartCoroutine("crCheckGameOver");
		StartCoroutine("crCheckIfReset");
		StartCoroutine("crCheckIfPause");

		// Slider max is the starting health, so the bar starts full and tracks iHealth.
		mSetupHealthBar();
	}

	void LateUpdate()
	{
		if(bHasPresent)
		{
			mSetToTopLayer();
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Snowball")
		{
			// Each hit subtracts the current gun power; 100 health at power 10 takes ten hits.
			iHealth -= gameHandler.iGunPower;
			healthBar.value = iHealth;
		}
	}

	private IEnumerator crCheckIfReset()
	{
		// Waits for GameHandler's reset flag, then removes this ninja.
		while(!gameHandler.bResetGame)
		{
			yield return null;
		}

		Destroy(gameObject);
	}

	private void mSetupHealthBar()
	{
		healthBar.maxValue = iHealth;
		healthBar.minValue = 0;
		healthBar.value = iHealth;
	}

	private IEnumerator crCheckIfPause()
	{
		while(true)
		{
			// The animator's enabled state acts as the paused marker, so velocity is saved only
			// once per pause.
			if(gameHandler.bGamePaused == true)
			{
				if(animator.enabled == true)
				{
					v2OldVelocity = rigidbody2D.velocity;
					rigidbody2D.velocity = Vector2.zero;
					animator.enabled = false;
				}
				
			}
			else if (animator.enabled == false)
			{
				rigidbody2D.velocity = v2OldVelocity;
				animator.enabled = true;
			}
			yield return null;
		}
	}

	private IEnumerator crCheckGameOver()
	{
		// Runs once: waits for the body to pass fTargetPosition, then applies house damage.
		if(!bHasPresent)
		{
			while(rigidbody2D.position.x < fTargetPosition)
			{
				yield return null;
			}
			
			// HP never drops below zero; any ninja arriving at zero HP sets state 3, game over.
			if(gameHandler.iHouseHP > 0)
			{
				gameHandler.iHouseHP--;
			}
			
			if(gameHandler.iHouseHP <= 0)
			{
				gameHandler.iGameState = 3;
			}
			
			bHasPresent = true;
			// Untagging removes this ninja from the spawner's wave-end check and from
			// snowball hit detection.
			gameObject.tag = "Untagged";

			mSetToTopLayer();
			
			animator.SetBool("hasPresent", true);

			// Removing the health bar and collider means snowballs can no longer hit this ninja.
			Destroy(healthBar.transform.parent.gameObject);
			Destroy(gameObject.collider2D);
		}
		yield return null;
	}

	private IEnumerator crCheckIfDead()
	{
		// Overshoot counts too, e.g. 5 health hit by power 10 leaves -5 and ends the loop.
		while(iHealth>0)
		{
			yield return null;
		}

        Instantiate(goSoundOnDeath, Vector3.zero, Quaternion.identity);
		// Movement coroutines stop first so none sets a new velocity after it is zeroed.
		mStopAllMovementCoroutines();
		rigidbody2D.velocity = Vector2.zero;
		mInstantiateDeathParticles();
		Destroy(gameObject.collider2D);
		Destroy(GetComponentInChildren<Canvas>().gameObject); //healthbar

		// Red ninjas skip the animation and wait, so they are scored and removed at once.
		if(enemyType == EnemyType.Ninja_Blue || enemyType == EnemyType.Ninja_Yellow) //no animation on death for the red ninja
		{
			animator.SetBool("isDead", true);
			yield return new WaitForSeconds(1.5f);
		}

		//Add score
		gameHandler.iScore += iBounty;

		Destroy(gameObject);
		yield return null;
	}

	/// <summary>
	/// Stopping by name works because each was started by its string name.
	/// </summary>
	private void mStopAllMovementCoroutines()
	{
		StopCoroutine("crLinearMovement");
		StopCoroutine("crAccelerate");
		StopCoroutine("crDeaccelerate");
	}

	//Movement for Blue Ninja without acceleration/deacceleration
	private IEnumerator crLinearMovement()
	{
		while(true)
		{
			while(!gameHandler.bGamePaused)
			{
				Vector3 mSpeed = rigidbody2D.velocity;
				
				mSpeed.x = fMovementSpeed;
				
				rigidbody2D.velocity = mSpeed; 
				animator.SetFloat("speed", rigidbody2D.velocity.x);
				
				yield return null;
			}
			yield return null;
		}
	}

	private IEnumerator crAccelerate()
	{
		// Ramps speed by fAccelerationSpeed per second; with 3 toward 2, full speed takes about
		// 0.67 s.
		while(rigidbody2D.velocity.x < fMovementSpeed && !gameHandler.bGamePaused)
		{
			Vector3 mSpeed = rigidbody2D.velocity;
			
			mSpeed.x = Mathf.MoveTowards(rigidbody2D.velocity.x, fMovementSpeed, fAccelerationSpeed*Time.deltaTime);
			
			rigidbody2D.velocity = mSpeed;
			animator.SetFloat("speed", rigidbody2D.velocity.x);
			yield return null;
		}

		// After fRunTime it starts crDeaccelerate, which restarts this coroutine after fRestTime.
		yield return new WaitForSeconds(fRunTime);
		StartCoroutine("crDeaccelerate");
	}

	private IEnumerator crDeaccelerate()
	{
		while (rigidbody2D.velocity.x > 0 && !gameHandler.bGamePaused)
		{
			Vector3 mSpeed = rigidbody2D.velocity;
			
			mSpeed.x = Mathf.MoveTowards(rigidbody2D.velocity.x, 0, fDeaccelerationSpeed*Time.deltaTime);
			
			rigidbody2D.velocity = mSpeed;
			animator.SetFloat("speed", rigidbody2D.velocity.x);
			yield return null;
		}

		yield return new WaitForSeconds(fRestTime);
		StartCoroutine("crAccelerate");
	}

	/// <summary>
	/// Layers 1 to 3 map to fixed sorting layer IDs for every sprite and the health bar canvas;
	/// other values change nothing.
	/// </summary>
	public void mSetToLayer(int iLayer)
	{
		SpriteRenderer[] lSpriteRenderer = gameObject.GetComponentsInChildren<SpriteRenderer>();
		Canvas canvasRenderer = gameObject.GetComponentInChildren<Canvas>();

		foreach(SpriteRenderer spriteRenderer in lSpriteRenderer)
		{
			switch (iLayer)
			{
				case 1:
					spriteRenderer.sortingLayerID = 5; // Layer 1
					canvasRenderer.sortingLayerID = 5;
					break;

				case 2:
					spriteRenderer.sortingLayerID = 6;  //Layer 2
					canvasRenderer.sortingLayerID = 6;
					break;

				case 3:
					spriteRenderer.sortingLayerID = 7;  //Layer 3
					canvasRenderer.sortingLayerID = 7;
					break;
			}
		}
	}

	/// <summary>
	/// Copies the first sprite renderer's sorting layer onto all sprites below this object.
	/// </summary>
	private void mSetToTopLayer()
	{
		SpriteRenderer[] spriteRends = gameObject.GetComponentsInChildren<SpriteRenderer>();
		
		foreach(SpriteRenderer spriteRenderer in spriteRends)
		{
			spriteRenderer.sortingLayerID = spriteRends[0].sortingLayerID;
		}
	}

	public enum EnemyType
	{
		Ninja_Yellow,	
		Ninja_Blue,
		Ninja_Red
	}

	private void mInstantiateDeathParticles()
	{
		// Particles take the ninja's first sprite layer, at order 1000 to draw in front within it.
		if(goParticlesOnDeath != null)
		{
			Vector3 v3Pos = transform.position;
			GameObject goParticles = Instantiate(goParticlesOnDeath, v3Pos, Quaternion.identity) as GameObject;
			SpriteRenderer[] lSpriteRenders = transform.GetComponentsInChildren<SpriteRenderer>();
			if(lSpriteRenders.Length > 0)
			{
				ParticleSystem[] lParticles = goParticles.GetComponents<ParticleSystem>();
				foreach(ParticleSystem ps in lParticles)
				{
					ps.particleSystem.renderer.sortingLayerID = lSpriteRenders[0].sortingLayerID;
                    ps.particleSystem.renderer.sortingOrder = 1000;
				}
			}
		}
	}
}
