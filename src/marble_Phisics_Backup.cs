/*
 * Player marble controller. It rolls by camera-relative torque and force from WASD, jumps with
 * Fire1 when grounded, and performs a charged blast jump with Fire2. The static hitPoints field is
 * the blast charge: it grows over time, is shown as a percentage and sets the button colour. Start
 * holds the ball still for four seconds before it can move. Touching a "door" runs Die, which
 * switches cameras and reloads the level; reaching "Finish" stops the timer and brings the ball to
 * rest.
 */
using UnityEngine;
using System.Collections;

public class Marble_Phisics_Backup : MonoBehaviour {
public float jumpHeight = 50.0f;
public static bool timerStop = false;
public AudioClip bounceSound;
public AudioClip die;
public float fadeLength = 3.0f;
public GameObject cam;
public GameObject p_cam1;
public GameObject p_cam2;
public GameObject death;
public static int hitPoints = 0;
public static bool blast = false;
public GUIText blastGUI;
public GUIText blastGUI_blast;
public Color textColor = Color.black;
public Color textColor2 = Color.black;
public Color textColor3 = Color.black;
public AudioClip jumpSound;
public GameObject explosion;
public AudioClip blastAudio;
public AudioClip pickuPickupAudio;
public AudioClip rollAudio;
float myTime = 0.0f;
bool grounded = false;
AudioSource BlastAudio = null;
AudioSource PickupAudio = null;
AudioSource RollAudio = null;
bool charging = true;
bool canBlast = false;
bool canJump =true;
float speed = 200.0f; 
float airSpeed=100.0f;
int maximumHitPoints = 100; 
float gravity = -9.81f;
    /// <summary>
    /// At the finish, gravity and steering are removed, and after one second high drag settles the
    /// ball. A pickup counts only if the other collider has a Rigidbody.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider hit) { 
if (hit.tag == "Finish") {
            timerStop = true;
            cam.SetActiveRecursively(false);
            GetComponent<Rigidbody>().useGravity = false;
            gravity = 0;
            yield return new WaitForSeconds(1);
            GetComponent<Rigidbody>().angularDrag = 10;
            GetComponent<Rigidbody>().drag = 2;
            airSpeed = 0;
    }
        if (hit.GetComponent<Rigidbody>() && hit.tag == "Pickup") {
            // Sets the charge to 500, above the 400 threshold that LateUpdate marks with
            // textColor3.
            hitPoints = maximumHitPoints * 5;
            PlayPickupClip(pickuPickupAudio, PickupAudio.volume);
        }

    }
 
	/// <summary>
	/// The audio sources are created first; for four seconds the ball is held without gravity or
	/// steering, then speeds and the gravity force are switched on.
	/// </summary>
	public IEnumerator Start () {
blastGUI.material.color = Color.white;
gravity = 0.0f;
GetComponent<Rigidbody>().useGravity = false;
airSpeed = 0;
speed= 200;
hitPoints = 0;
jumpHeight=40;
BlastAudio = gameObject.AddComponent("AudioSource") as AudioSource;
BlastAudio.loop = false;
BlastAudio.playOnAwake = false;
BlastAudio.clip = blastAudio;
BlastAudio.volume = 1.0f;
PickupAudio = gameObject.AddComponent("AudioSource") as AudioSource;
PickupAudio.loop = false;
PickupAudio.playOnAwake = false;
PickupAudio.clip = pickuPickupAudio; 
PickupAudio.volume = 0.5f;
RollAudio = gameObject.AddComponent("AudioSource") as AudioSource;
RollAudio.loop = true;
RollAudio.playOnAwake = true;
RollAudio.clip = rollAudio;
RollAudio.Play();
// During this hold, gravity and airSpeed are zero, so pressing keys only spins the ball through
// torque.
yield return new WaitForSeconds(4);
gravity = -9.81f;
GetComponent<Rigidbody>().useGravity = false;
airSpeed=300;
speed=300;
jumpHeight=40;
}
 
 
public void FixedUpdate () {
// Custom gravity, applied each step; it is zero during the opening hold and after the finish.
GetComponent<Rigidbody>().AddForce(new Vector3(0, gravity, 0));
Transform camTransform = Camera.main.transform;
var curVelocity = GetComponent<Rigidbody>().velocity;


    // The charge grows 4 per second, so after 5 seconds myTime is 5 and hitPoints is 20, enough to
    // blast. LateUpdate stops charging once it passes 99.
    if (charging){
			myTime = myTime + Time.deltaTime;
			hitPoints = (int)(myTime * 4.0f);
	}

GetComponent<Rigidbody>().maxAngularVelocity = Mathf.Infinity;
Vector3 camDir = camTransform.TransformDirection(Vector3.forward);
camDir.y = 0;
camDir = camDir.normalized;
// Rotates camDir 90 degrees about Y; a camDir of (0,0,1) gives (1,0,0), the camera's right.
Vector3 camRight = new Vector3(camDir.z, 0, -camDir.x);
if (Input.GetKey("w")) { 
// Torque about the right axis rolls the ball forward, and the added force also lets it steer while
// airborne.
GetComponent<Rigidbody>().AddTorque(camRight * speed * Time.deltaTime); 
GetComponent<Rigidbody>().AddForce(camDir * airSpeed * Time.deltaTime); 
}
if (Input.GetKey("s")) {
 GetComponent<Rigidbody>().AddTorque(camRight * -speed * Time.deltaTime);
 GetComponent<Rigidbody>().AddForce(camDir * -airSpeed * Time.deltaTime); 
}
if (Input.GetKey("d")) { 
GetComponent<Rigidbody>().AddTorque(camDir * -speed * Time.deltaTime); 
GetComponent<Rigidbody>().AddForce(camRight * airSpeed * Time.deltaTime); 
}
if (Input.GetKey("a")) {
 GetComponent<Rigidbody>().AddTorque(camDir * speed * Time.deltaTime);
 GetComponent<Rigidbody>().AddForce(camRight * -airSpeed *Time.deltaTime); 
}
// grounded is true only if OnCollisionStay fired since the last step cleared it. The jump replaces
// only the vertical velocity.
if (grounded && canJump) 
if (Input.GetButton("Fire1")) 
{ 
GetComponent<Rigidbody>().velocity = new Vector3(curVelocity.x, jumpHeight, curVelocity.z); 
GetComponent<AudioSource>().clip = jumpSound; 
GetComponent<AudioSource>().Play();
}
if (Input.GetButton("Fire2") && canBlast) 
{ 
// The blast works even in the air. It doubles horizontal speed and adds a fifth of the charge
// upward, so a charge of 100 gives 40 + 20 = 60, then charging restarts from zero.
GetComponent<Rigidbody>().velocity = new Vector3(curVelocity.x*2, jumpHeight+(hitPoints*0.2f), curVelocity.z*2); 
hitPoints = 0;
myTime=0;
PlayBlastClip(blastAudio, BlastAudio.volume);
Instantiate(explosion, transform.position, transform.rotation);
charging = true;
}

// A second gravity term, this one scaled by mass, added on top of the first.
GetComponent<Rigidbody>().AddForce(new Vector3(0, gravity * GetComponent<Rigidbody>().mass, 0));
grounded = false;
}

    public void Update ()
{
// Roll volume is half the speed. It changes only above a speed of 1, so below that it keeps its
// last value.
float volume = GetComponent<Rigidbody>().velocity.magnitude / 2;
if (GetComponent<Rigidbody>().velocity.magnitude > 1) RollAudio.volume = volume;
}
 


public void OnCollisionStay () {
grounded = true;    
}
 
public void OnCollisionEnter (Collision collision) {
if (GetComponent<Rigidbody>().velocity.magnitude > 5) {
GetComponent<AudioSource>().clip = bounceSound; 
GetComponent<AudioSource>().Play();
}
// Hitting a door deactivates the death object, sets gravity to -10 and starts the death sequence.
if (collision.gameObject.tag == "door"){
death.SetActiveRecursively(false);
gravity = -10;
StartCoroutine(Die());
}
}

public IEnumerator Die () {
	if(die) { AudioSource.PlayClipAtPoint(die,transform.position); }
	// Children are released before the camera swap, so they stay where they are instead of
	// following the ball. After three seconds the current level reloads through the fade.
	transform.DetachChildren();
	p_cam1.SetActiveRecursively(false);
	p_cam2.SetActiveRecursively(true);
	
	yield return new WaitForSeconds(3);
	LevelLoadFade.FadeAndLoadLevel(Application.loadedLevel, Color.white ,1.0f);
}

    public void LateUpdate ()
{
UpdateGUI();
// Thresholds: above 99 charging stops, above 19 a blast is allowed and shown in textColor, and
// otherwise textColor2 is used. Above 400, which in practice comes from a pickup, textColor3 is
// shown.
if (hitPoints > 99) charging=false;
if (hitPoints > 19) {
canBlast = true;
blastGUI_blast.material.color = textColor;
	} else {
	canBlast = false;
	blastGUI_blast.material.color = textColor2;
}
if (hitPoints > 400) blastGUI_blast.material.color = textColor3;
}

public void UpdateGUI () {
blastGUI.text = hitPoints.ToString() + " %";

}

/// <summary>
/// Reassigns the clip and volume on the dedicated source and plays it. Callers pass the source's
/// own volume, so that volume stays unchanged.
/// </summary>
public AudioSource PlayBlastClip(AudioClip clip, float volume) {
         var audio = BlastAudio;
         audio.clip = clip;
         audio.volume = volume;
         audio.Play(); 
         return audio; 
}

public AudioSource PlayPickupClip(AudioClip clip, float volume) {
         var audio = PickupAudio;
         audio.clip = clip;
         audio.volume = volume;
         audio.Play(); 
         return audio; 
}
}
