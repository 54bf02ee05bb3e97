using UnityEngine;

[System.Serializable]
public class Instantiated_Camera : MonoBehaviour {
	void Start () {
	// Shifts one unit along world x at start.
	transform.position = transform.position + Vector3.right;
	}
	
	void Update () {
	Instantiated_Camera MainCameraScript = this;
	MainCameraScript.Something();
	}
	
	public void Something () {
	// Looks up the player every frame, so the scene needs an object tagged Player.
	GameObject lookTarget = GameObject.FindWithTag("Player");
	Transform lookTransform = lookTarget.transform;
	transform.LookAt(lookTransform);
	}
}
