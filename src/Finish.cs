/*
 * Runs the level's finish. Awake starts the Timer and OnEnable picks the next build index. When
 * the Player first enters, the timer stops, a sound plays and the grav object is switched on. The
 * marble is then tweened to grav's cached position, and after five seconds in total the next level
 * fades in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Finish : MonoBehaviour {

	public GameObject grav;
	private int nextToLoad;
	private AudioSource FinishAudio = null;
	public AudioClip finish;
	private bool canCollide = true;
	private Vector3 pos;
	private GameObject marble;
	/// <summary>
	/// Holds the iTween MoveTo arguments: grav's position, two seconds and a spring ease.
	/// </summary>
	public Hashtable ht = new Hashtable();
	
	void OnEnable () {
		// The next scene is the build index after this one.
		nextToLoad = Application.loadedLevel + 1;
	}
	
	void Awake () {
		
		Timer.activated = true;
		canCollide = true;
		FinishAudio = gameObject.AddComponent<AudioSource>();
		FinishAudio.loop = false;
		FinishAudio.playOnAwake = false;
		FinishAudio.clip = finish;
		FinishAudio.volume = 1;

	}

IEnumerator OnTriggerEnter (Collider hit) {
		// canCollide makes this run once, and it also keeps ht.Add from throwing on keys that
		// already exist.
		if (hit.tag == "Player" && canCollide) {		
// Marble sucks into hole

			ht.Add("position", pos);
			ht.Add("time", 2f);				 
			ht.Add("onupdate", "myUpdateFunction");
			ht.Add("easetype", iTween.EaseType.spring);
			canCollide = false;
				FinishAudio.Play();
			Timer.activated = false;
			// Switching grav on starts its inward pull on the marble before the move tween begins.
			grav.SetActiveRecursively(true);
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(marble, ht);
			yield return new WaitForSeconds(4.5f);
			LoadNextLevel();
		}
}

	public void LoadNextLevel () {
		// The children are detached only when a finish clip is assigned; the scene then fades to
		// white over one second.
		if (finish) {
		transform.DetachChildren ();
		}
		LevelLoadFade.FadeAndLoadLevel(nextToLoad, Color.white, 1);
	}

	void Start () {
		// grav's position and the Player are read once, so later movement of either is not
		// followed.
		pos = grav.transform.position;	
		marble = GameObject.FindWithTag("Player");
	}
}
