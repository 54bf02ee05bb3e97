/*
 * Keeps the rigidbody asleep from start until a collision wakes it with unit mass and no drag.
 */
using UnityEngine;

[System.Serializable]
public class Collide_fall : MonoBehaviour {

	void OnCollisionEnter (Collision collision) {
		rigidbody.WakeUp();
		rigidbody.mass = 1;
		rigidbody.angularDrag = 0;
		rigidbody.drag = 0;
	}

	void Start () {
		rigidbody.Sleep();
	}
}
