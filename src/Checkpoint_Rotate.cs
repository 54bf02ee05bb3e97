/*
 * Adds a rigidbody without gravity on awake and spins it about world up using frame-scaled torque.
 */
using UnityEngine;

[System.Serializable]
public class Checkpoint_Rotate : MonoBehaviour
{
	public float speed = 1;
	void Awake () {
		gameObject.AddComponent( typeof(Rigidbody) );
		rigidbody.useGravity = false;
	}

	void Update () {
		rigidbody.AddTorque( Vector3.up * speed * Time.deltaTime);
	}
	
}
