/*
 * Every frame, pulls any Player-tagged rigidbody within radius toward this object.
 */
using UnityEngine;

[System.Serializable]
public class Grav : MonoBehaviour {

	public float radius = 30.0f;
	public float power = -10.0f;
	public float strength = 0.5f;
	public float fadeLength = 3.0f;
     
     	void Update () {
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere (explosionPos, radius);
			foreach(Collider hit in colliders) {
	    		if (!hit)
				continue;

          		// A negative power makes the explosion force point inward, and an upwards modifier
          		// of 0 keeps it purely radial.
          		if (hit.rigidbody && hit.tag == "Player")
          		hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 0);
         		}
    	}
}
