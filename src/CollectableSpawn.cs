/*
 * A spawn effect that waits until every particle system on this object has stopped. It then plays
 * a sound, creates the collectable at its own position and destroys itself.
 */
using UnityEngine;

public class CollectableSpawn : MonoBehaviour {

	#region Variabeln

	//Public
	public GameObject goCollectable;
	public GameObject goSpawnSound;

	//Referenzen
	ParticleSystem[] ps;
	bool bAllDone;

	#endregion

	#region Start/Update

	// Use this for initialization
	void Start () {
	
		// Reads only the components on this object, not those on its children.
		ps = gameObject.GetComponents<ParticleSystem> ();

		foreach (ParticleSystem p in ps) {
			p.renderer.sortingLayerID = 8;
		}

	}
	
	// Update is called once per frame
	void Update () {

		bAllDone = true;

		foreach (ParticleSystem p in ps) {
			if(p.isPlaying){
				bAllDone = false;
			}
		}

		// If goCollectable is unset, this object is never destroyed here.
		if (bAllDone && goCollectable != null) {
			Instantiate(goSpawnSound, Vector3.zero, Quaternion.identity);
			Instantiate(goCollectable, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}

	}

	#endregion

}
