using UnityEngine;
using System.Collections;

public class Marble_Phisics : MonoBehaviour {
	
	public float dieLevel = -15;

	public AudioClip bounceSound;
	public AudioClip die;
	public AudioClip rollAudio;
	public AudioClip jumpSound;
	public AudioClip blastAudio;
	public AudioClip pickuPickupAudio;

	public GameObject mainCamera;
	public GameObject deathCamera;
	public GameObject messages;
	public GameObject explosion;

	public GUIText blastGUI;
	public GUIText blastGUI_blast;

	private GameObject audioObject;

	private Transform checkpointPosition;

	private float myTime = 0;

	private bool grounded = false;

	private AudioSource BlastAudio;
	private AudioSource PickupAudio;
	private AudioSource RollAudio;
	private AudioSource BounceAudio;
	private AudioSource JumpAudio;

	private bool charging = true;

	private bool canBlast = false;
	private bool canJump = true;

	private float speed = 300;
	private float airSpeed = 400;
	private float gravity = -9.81f;

	private bool canDie = true;

	private float jumpHeight = 40;

	private bool checkpoint = false;

	private int blastAmount = 0;

	private float listenerVolume = 0f;

	private bool finishBlast = true;

	private float jumpHeightToggle = 40;
	private float speedToggle = 500;
	private float airSpeedToggle = 100;
	private float airSpeedChange;

	/// <summary>
	/// The sound sources are created first, so a jump, blast or collision sound in the first 4
	/// seconds plays. The ball is then held without gravity or air control for 4 seconds, then given
	/// normal settings.
	/// </summary>
	IEnumerator Start () {
		blastGUI.material.color=Color.white;
		finishBlast = true;

		iTween.AudioTo(audioObject, 0.5f, 1f, 3f);


		if(GameObject.FindWithTag("RespawnPoint")){
			checkpointPosition = GameObject.FindWithTag("RespawnPoint").transform;
		}


		BlastAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		BlastAudio.loop = false;
		BlastAudio.playOnAwake = false;
		BlastAudio.clip = blastAudio;
		BlastAudio.volume = 1;

		PickupAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		PickupAudio.loop = false;
		PickupAudio.playOnAwake = false;
		PickupAudio.clip = pickuPickupAudio;
		PickupAudio.volume = 1;

		RollAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		RollAudio.loop = true;
		RollAudio.playOnAwake = true;
		RollAudio.clip = rollAudio;
		RollAudio.Play();

		BounceAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		BounceAudio.loop = false;
		BounceAudio.playOnAwake = false;
		BounceAudio.clip = bounceSound;
		BounceAudio.volume = 0.5f;

		JumpAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		JumpAudio.loop = false;
		JumpAudio.playOnAwake = false;
		JumpAudio.clip = jumpSound;
		JumpAudio.volume = 1;
		
		SettingsBefore();
		yield return new WaitForSeconds (4);
		SettingsAfter();
	}
	
	// Update is called once per frame
	void Update () {
		// Mine bestemmelse af max velocity
		float velocity = (rigidbody.velocity.magnitude) /50;

		if(charging)
		{
			myTime += Time.deltaTime;
			// The charge grows 4 points per second. For example, after 5 s it is 20, enough to
			// blast; LateUpdate stops the growth once it passes 99.
			blastAmount = (int)(myTime*4);
		}

		// Until the finish, drag follows speed, clamped to 0.2..1. For example, speed 25 gives drag
		// 0.5, and anything over 50 gives 1.
		if(velocity > 1)
			velocity = 1;
		if(velocity < 0.2f)
			velocity = 0.2f;

		if(finishBlast)
			rigidbody.drag = velocity;

		// Stop pengion når der bliver rolet ned og over dieLevel
		// Udvikleren skal bestemme hvor dieLevel skal være
		float yValue = transform.position.y;
		if(yValue < dieLevel && canDie)
		{
			canDie = false;
			StartCoroutine(Die());
		}

		// Until the finish, air control is copied from the value set by the collision callbacks, so
		// it overrides any airSpeed set elsewhere on the next frame.
		if(finishBlast)
			airSpeed = airSpeedChange;
	}
	
	// Alle bevæge handlinger bruger FixedUpdate
	void FixedUpdate() {

		// Extra downward force is added by hand; useGravity stays false in both settings methods.
		rigidbody.AddForce(new Vector3(0, gravity, 0));

		// Temperary hastighed i x-, y- og z-aksen
		Vector3 temp = rigidbody.velocity;

		// Max angular velocity
		rigidbody.maxAngularVelocity = 1e+030f;

		// Kamera bestemmelse i X og Z aksen
		Vector3 cameraDirection = mainCamera.transform.TransformDirection(Vector3.forward);
		cameraDirection.y = 0;
		cameraDirection = cameraDirection.normalized;
		// Camera forward turned 90 degrees about Y. Torque about this axis rolls the ball along
		// the camera's forward direction.
		Vector3 cameraDirectionX = new Vector3(cameraDirection.z, 0, -cameraDirection.x);

		if(Input.GetKey("w"))
		{
			rigidbody.AddTorque(cameraDirectionX * speed * Time.deltaTime);
			rigidbody.AddForce(cameraDirection * airSpeed * Time.deltaTime);
		}

		if(Input.GetKey("s"))
		{
			rigidbody.AddTorque(cameraDirectionX * -speed * Time.deltaTime);
			rigidbody.AddForce(cameraDirection * -airSpeed * Time.deltaTime);
		}

		if(Input.GetKey("d"))
		{
			rigidbody.AddTorque(cameraDirection * -speed * Time.deltaTime);
			rigidbody.AddForce(cameraDirectionX * airSpeed * Time.deltaTime);
		}

		if(Input.GetKey("a"))
		{
			rigidbody.AddTorque(cameraDirection * speed * Time.deltaTime);
			rigidbody.AddForce(cameraDirectionX * -airSpeed * Time.deltaTime);
		}

		if(grounded && canJump && Input.GetButton("Fire1"))
		{
			// The upward speed is replaced, not added, so a jump always leaves at jumpHeight
			// regardless of fall speed.
			rigidbody.velocity = new Vector3(temp.x, jumpHeight, temp.z);
			JumpAudio.Play();
		}

		if(Input.GetButton("Fire2") && canBlast && finishBlast)
		{
			// A blast keeps 120% of horizontal speed and adds the charge to jump height. For
			// example, a charge of 500 from a pickup gives an upward speed of 540.
			rigidbody.velocity = new Vector3(temp.x * 1.2f, jumpHeight + blastAmount, temp.z * 1.2f);
			blastAmount = 0;
			myTime = 0;
			BlastAudio.Play();
			Instantiate(explosion, transform.position, transform.rotation);
			// Restarts the charge counting from 0.
			charging = true;
		}

		// Reset
		grounded = false;

	}

	void OnCollisionStay()
	{
		grounded = true;
		airSpeedChange = airSpeedToggle;
	}

	void OnCollisionExit()
	{
		grounded = false;
		// Leaving a surface restores full air control of 400.
		airSpeedChange = 400;
	}

	void OnCollisionEnter(Collision collision) {
		if(rigidbody.velocity.magnitude > 5)
			BounceAudio.Play();
	}

	// OnTriggerEnter er til når to objekter støder sammen men der trykkes IKKE på noget
	IEnumerator OnTriggerEnter(Collider hit) {
		GUIText message = (GUIText)messages.GetComponent(typeof(GUIText));
		if(hit.tag == "Finish")
		{	
			finishBlast = false;
			mainCamera.SetActiveRecursively(false);
			iTween.AudioTo(audioObject, 0f, 0f, 3f);
			rigidbody.useGravity = false;
			// Once the finish is reached, blasting is disabled for good, and after 1 s the ball is
			// slowed to a stop.
			gravity = 0;
			yield return new WaitForSeconds (1);
			rigidbody.angularDrag = 10;
			rigidbody.drag = 2;
			airSpeed = 0;
		}

		if(hit.tag == "Pickup")
		{
			// A pickup sets the charge to 500 rather than adding to it and stops its growth;
			// LateUpdate shows values over 400 in black.
			blastAmount = 500;
			charging = false;
			PickupAudio.Play();
		}

		// Only the first checkpoint touched counts; later ones are ignored, and checkpointPosition
		// is the RespawnPoint tag found at start.
		if(hit.tag == "Checkpoint" && !checkpoint)
		{
			checkpoint = true;
			message.text = "CHECKPOINT";
			StartCoroutine(Message());
		}
	}

	IEnumerator Die () {
		if(die)
			AudioSource.PlayClipAtPoint (die, transform.position);
		mainCamera.SetActiveRecursively(false);
		// canDie stays false until Respawn resets it, so falling further cannot trigger a second
		// death.
		Object deathAnimation = Instantiate (deathCamera, transform.position, transform.rotation);
		yield return new WaitForSeconds (1.5f);
		Destroy (deathAnimation);
		StartCoroutine (Respawn ());
	}

	void LateUpdate () {
		UpdateGUI ();

		if(blastAmount > 99)
			charging = false;

		// Blasting needs a charge of at least 20.
		if(blastAmount > 19)
		{
			canBlast = true;
			blastGUI_blast.material.color=Color.white;
		}else{
			canBlast = false;
			blastGUI_blast.material.color=new Color(1, 0, 0, 0.5f);
		}

		if(blastAmount > 400)
		{
			blastGUI_blast.material.color=Color.black;
		}
	}

	public void UpdateGUI() {
		blastGUI.text = "" + blastAmount + " %";
	}

	IEnumerator Respawn () {
		PlatformFall.on = true;
		mainCamera.SetActiveRecursively(true);
		rigidbody.isKinematic = true;
		rigidbody.freezeRotation = true;
		// With no checkpoint, the ball respawns at the world origin.
		if(!checkpoint)
			transform.position = Vector3.zero;
		else
			if(checkpointPosition)
				transform.position = checkpointPosition.position;
		canDie = true;
		SettingsBefore();
		// The ball is kinematic for 0.1 s so that velocity from the fall does not carry over after
		// it is moved.
		yield return new WaitForSeconds (.1f);
		rigidbody.isKinematic = false;
		rigidbody.freezeRotation = false;
		yield return new WaitForSeconds (.1f);
		SettingsAfter();
		PlatformFall.on = false;
		yield break;
	}

	IEnumerator Message () {
		GUIText message = (GUIText)messages.GetComponent(typeof(GUIText));
		yield return new WaitForSeconds (1);
		iTween.FadeTo(messages, 0.0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		message.text = " ";
		// The text is cleared, then opacity is restored instantly so the next message is visible.
		iTween.FadeTo(messages, 1.0f, 0.0f);
		yield break;
	}

	public void SettingsBefore () {
		gravity = 0;
		rigidbody.useGravity = false;
		airSpeed = 0;
		speed = 200;
		jumpHeight = 40;
	}

	public void SettingsAfter () {
		gravity = -9.81f;
		rigidbody.useGravity = false;
		airSpeed = airSpeedToggle;
		speed = speedToggle;
		jumpHeight = jumpHeightToggle;
	}

	void Awake () {
		audioObject = GameObject.FindWithTag("AmbientSound");
	}
}
