/*
 * Destroys its game object once none of the particle systems under it still play.
 */
using UnityEngine;

public class ParticleDestroyAfterPlay : MonoBehaviour 
{
	private ParticleSystem[] ps;
	private bool bAlive = true;

	void Start () 
	{
		ps = GetComponentsInChildren<ParticleSystem>();	
	}

	void Update () 
	{
		bAlive = false;
		foreach(ParticleSystem particle in ps)
		{
			if(particle.isPlaying)
			{
				bAlive = true;
			}
		}
		if(!bAlive)
		{
			Destroy(gameObject);
		}
	}
}
