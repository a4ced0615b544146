/*
 * Destroys a snowball on any trigger contact; on an enemy it also plays the hit sound and spawns
 * particles on the enemy's sorting layer.
 */
using UnityEngine;

public class SnowballAutokill : MonoBehaviour {

	public GameObject goParticleOnDeath;
	public GameObject goHitSound;
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Enemy")
		{
			if(goHitSound != null)
			{
				Instantiate(goHitSound, Vector3.zero, Quaternion.identity);
			}
			if(goParticleOnDeath != null)
			{
				GameObject goParticle = Instantiate(goParticleOnDeath, transform.position, Quaternion.identity) as GameObject;
				ParticleSystem[] lParticles = goParticle.GetComponentsInChildren<ParticleSystem>();
				// The first sprite renderer found under the enemy decides the layer.
				int iSortingLayerID = other.gameObject.GetComponentInChildren<SpriteRenderer>().sortingLayerID;
				foreach(ParticleSystem particle in lParticles)
				{
					particle.particleSystem.renderer.sortingLayerID = iSortingLayerID;
				}
			}
		}
		Destroy(gameObject);
	}
}
