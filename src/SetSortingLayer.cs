/*
 * At start, sets every renderer on this object and its children to the SortingLayer ID.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour {

	public int SortingLayer;

	// Use this for initialization
	void Start () {
	
		Renderer[] rends = gameObject.GetComponentsInChildren<Renderer>();

		foreach (Renderer r in rends) {

			r.sortingLayerID = SortingLayer;

		}
	}
}
