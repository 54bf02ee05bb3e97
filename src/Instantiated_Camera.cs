/*
 * Moves the camera one unit along world right at start, then turns it to face the Player every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class Instantiated_Camera : MonoBehaviour {
	void Start () {
	transform.position = transform.position + Vector3.right;
	}
	
	void Update () {
	LookAtPlayer();
	}
	
	public void LookAtPlayer () {
	transform.LookAt(GameObject.FindWithTag("Player").transform);
	}
}
