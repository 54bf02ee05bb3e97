using UnityEngine;

public class OnStartDetach : MonoBehaviour {
	
	// Use this for initialization
	public void Awake () {
	// Detaches at load and zeroes rotation so this object stops following the parent's movement.
	transform.parent = null;
	transform.eulerAngles = Vector3.zero;
	
	
	}
}
