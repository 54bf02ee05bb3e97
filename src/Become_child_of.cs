/*
 * Each physics step, places the assigned transform under this object as its child.
 */
using UnityEngine;

[System.Serializable]
public class Become_child_of : MonoBehaviour {
	public Transform empty;
	void FixedUpdate () {
	    	empty.parent = transform;
	}
}
