/*
 * Collects type-T components from a game object's parents and children, logs the counts and
 * returns them cast to T.
 */
using UnityEngine;
using System.Linq;

public class Belvovik : MonoBehaviour 
{
	public static T[] mGetAllComponents<T>(GameObject goObject) where T : Component
	{
		Component[] lParents = goObject.GetComponentsInParent(typeof(T));
		Component[] lChildren = goObject.GetComponentsInChildren(typeof(T));
		// Both lookups include the object itself, so its own components appear twice.
		Component[] lAll = lParents.Concat(lChildren).ToArray();
		Debug.Log("Component Children: " + lChildren.Length);
		Debug.Log("Component Parent: " + lParents.Length);
		Debug.Log("Component All: " + lAll.Length);

		return lAll.Select(com => (T)com).ToArray();
	}
}
