/*
 * When a Player-tagged rigidbody enters, waits 0.1 s, stops the child emitter and detaches the
 * children before destroying this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blast : MonoBehaviour {
	IEnumerator OnTriggerEnter (Collider hit) {
		if (hit.rigidbody && hit.tag == "Player") {
		yield return new WaitForSeconds(.1f);
		ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
		if (emitter)
			emitter.emit = false;
		transform.DetachChildren ();
		Destroy (gameObject);
		}
	}
}
