/*
 * Draws editor gizmo lines through this object's transforms in hierarchy order, rebuilding the
 * list on every draw.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] AllPaths;
	public Color Cgizmoz;
	

	void OnDrawGizmos(){
			
			AllPaths = GetComponentsInChildren<Transform> ();
			
						for (int i =0; i<AllPaths.Length; i++) {
				
								// The list includes this transform itself; lines start at index 2,
								// so entries 0 and 1 are not joined.
								if (i > 1 && AllPaths [i] != transform) {
					
										Gizmos.DrawLine (AllPaths [i - 1].position, AllPaths [i].position);
					
										
					
								}
				
						}
			
	}
	
}
