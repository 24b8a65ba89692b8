/*
 * Draws a red sphere of radius 0.5 at this position in the editor.
 */
using UnityEngine;

public class drawGizmos : MonoBehaviour {

	void  OnDrawGizmos (){
		Gizmos.color = Color.red;
	    Gizmos.DrawSphere (transform.position, 0.5f);
		}
}
