/*
 * Makes lightning at random intervals by setting the ambient light to white and playing a thunder
 * clip, then setting it back to dark grey, in an endless loop. The AudioSource is created after
 * the coroutine starts, but the first Play comes after a wait of at least 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class Lightning : MonoBehaviour {
	public float offDurationMin = 0.1f;
	public float offDurationMax = 10f;
	public float onDurationMin = 0.1f;
	public float onDurationMax = 0.1f;
	public AudioClip thunderAudio;
	private AudioSource ThunderAudio;

	void Start() {
		StartCoroutine(DoOnOff());

		ThunderAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		ThunderAudio.loop = false;
		ThunderAudio.playOnAwake = false;
		ThunderAudio.clip = thunderAudio;
		// A rolloff factor of 0 keeps the thunder at the same volume at any distance.
		ThunderAudio.rolloffFactor = 0;
		ThunderAudio.volume = 1;
	}

	private IEnumerator DoOnOff() {
		while (true) {
			enabled = false;
			yield return new WaitForSeconds(Random.Range(offDurationMin, offDurationMax));

			RenderSettings.ambientLight = Color.white;

			ThunderAudio.Play();
			enabled = true;
			// With both durations at 0.1, each flash lasts 0.1 s.
			yield return new WaitForSeconds(Random.Range(onDurationMin, onDurationMax));

			RenderSettings.ambientLight = new Color(0.25f, 0.25f, 0.25f, 1.0f);
		}
	}
}
