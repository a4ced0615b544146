/*
 * Draws a yellow wire sphere of radius 0.5 at this object's position in the editor.
 */
using UnityEngine;

public class gizmoSphere : MonoBehaviour {

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, 0.5f);
	}
	
}
