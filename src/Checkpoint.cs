/*
 * Fades the circle to full opacity over one second when the Player enters.
 */
using UnityEngine;

[System.Serializable]
public class Checkpoint : MonoBehaviour
	{
    	public GameObject circle;
    	void OnTriggerEnter (Collider hit) {
			if (hit.tag == "Player") iTween.FadeTo(circle, 1, 1);
    	}
	}
