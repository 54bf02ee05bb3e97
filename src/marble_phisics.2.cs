using UnityEngine;

public class Marble_phisics : MonoBehaviour {
public float speed = 300.0f;
/// <summary>
/// Gravity is added twice per step, once directly and once scaled by mass.
/// </summary>
public int gravity = -5;
public bool canJump = true;
public float jumpHeight = 2; 
bool grounded = false; 

public void FixedUpdate () {
GetComponent<Rigidbody>().AddForce(new Vector3(0, gravity, 0));
Transform cam = Camera.main.transform;
Vector3 camDir = cam.TransformDirection(Vector3.forward);
camDir.y = 0;
camDir = camDir.normalized;
Vector3 camRight = new Vector3(camDir.z, 0, -camDir.x);
if (Input.GetKey("w")) GetComponent<Rigidbody>().AddForce(camDir * speed * Time.deltaTime);
if (Input.GetKey("s")) GetComponent<Rigidbody>().AddForce(camDir * -speed * Time.deltaTime);
if (Input.GetKey("d")) GetComponent<Rigidbody>().AddForce(camRight * speed * Time.deltaTime);
if (Input.GetKey("a")) GetComponent<Rigidbody>().AddForce(camRight * -speed * Time.deltaTime);
// Jumping is only possible on a step right after a collision stay set grounded.
if (grounded) {
  var curVelocity = GetComponent<Rigidbody>().velocity;
        if(canJump && Input.GetButton("Jump")) GetComponent<Rigidbody>().velocity = new Vector3(curVelocity.x, CalculateJumpVerticalSpeed(), curVelocity.z); 
    }
GetComponent<Rigidbody>().AddForce(new Vector3(0, gravity * GetComponent<Rigidbody>().mass, 0));
grounded = false;
}

public void OnCollisionStay () {
grounded = true;    
}

public float CalculateJumpVerticalSpeed () {
// Launch speed to reach jumpHeight, v = sqrt(2gh), under the whole pull: gravity added directly and
// again scaled by mass, and the engine's gravity when the body uses it. With the defaults and mass
// one, sqrt(2*2*19.81) is about 8.9.
Rigidbody body = GetComponent<Rigidbody>();
float pull = gravity / body.mass + gravity + (body.useGravity ? Physics.gravity.y : 0);
return Mathf.Sqrt(2 * jumpHeight * Mathf.Abs(pull));
}
}
