/*
 * Adds itself to VisibilityCuller's shared static list when enabled and removes itself when
 * disabled, so only enabled areas are tested. When selected, it draws the unit cube in local space
 * that the culler uses as its bounds.
 */
using UnityEngine;

[System.Serializable]
public class VisibilityCullingArea : MonoBehaviour {
	public LayerMask visibleLayers = 0;
	public bool drawSolidGizmo  = false;
	
	void OnEnable () {
		VisibilityCuller.areas.Add (this);
	}
	
	void OnDisable () {
		VisibilityCuller.areas.Remove (this);
	}
	
	void OnDrawGizmosSelected () {
		Gizmos.color = Color.yellow;
		GL.PushMatrix ();
		GL.MultMatrix (transform.localToWorldMatrix);
		if (drawSolidGizmo) Gizmos.DrawCube (Vector3.zero, Vector3.one); else Gizmos.DrawWireCube (Vector3.zero, Vector3.one);
		GL.PopMatrix ();
	}	
}
