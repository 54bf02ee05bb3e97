using UnityEngine;
using System.Collections;

[System.Serializable]
public class VisibilityCuller : MonoBehaviour {
	public static ArrayList areas = new ArrayList ();
	public LayerMask alwaysEnabledLayers  = 1;
	public LayerMask outsideAreaLayers  = -1;
	
	/// <summary>
	/// Runs just before this camera culls each frame. It rebuilds the culling mask from the areas
	/// that contain the camera.
	/// </summary>
	void OnPreCull () {
		int combinedMask = 0;
		Vector3 pos = transform.position;
		bool inside = false;
		
		foreach( VisibilityCullingArea area in areas )
		{
			Transform areaTransform = area.transform;
			Vector3 localPos = areaTransform.InverseTransformPoint (pos);
			Bounds bounds = new Bounds (Vector3.zero, Vector3.one);
			// The test runs in the area's local space, so the area's position, rotation and scale
			// apply. The box is the unit cube on the area's origin that its gizmo draws.
			if (bounds.Contains (localPos)) {
				combinedMask |= area.visibleLayers.value;
				inside = true;
			}
		}
		


		combinedMask |= alwaysEnabledLayers.value;
		// When the camera is outside every area, the outside mask replaces the whole result,
		// including the always-enabled layers.
		if (!inside) combinedMask = outsideAreaLayers.value;
		camera.cullingMask = combinedMask;
	}
}
