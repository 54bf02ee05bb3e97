// Stand-ins for the first-person controller scripts FPSWalker and MouseLook, written from their
// callers in src/: walking on w/a/s/d, falling while nothing is underfoot, and turning by the mouse.
using UnityEngine;

public class FPSWalker : MonoBehaviour {
	public float speed = 6, gravity = 20;
	float fallSpeed;

	void Update () {
		Vector3 forward = transform.forward, right = transform.rotation * Vector3.right, move = Vector3.zero;
		if (Input.GetKey("w")) move += forward;
		if (Input.GetKey("s")) move -= forward;
		if (Input.GetKey("d")) move += right;
		if (Input.GetKey("a")) move -= right;
		CharacterController controller = GetComponent<CharacterController>();
		RaycastHit hit;
		if (Physics.Raycast(transform.position, -Vector3.up, out hit, (controller ? controller.height / 2 : 1) + 0.1f))
			fallSpeed = 0;
		else
			fallSpeed += gravity * Time.deltaTime;
		transform.position += (move * speed - Vector3.up * fallSpeed) * Time.deltaTime;
	}
}

public class MouseLook : MonoBehaviour {
	public float sensitivityX = 15, sensitivityY = 15;

	void Update () {
		transform.localRotation = transform.localRotation * Quaternion.Euler(-Input.GetAxis("Mouse Y") * sensitivityY, Input.GetAxis("Mouse X") * sensitivityX, 0);
	}
}
