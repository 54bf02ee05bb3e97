/*
 * A text button that shows textColor2 normally and textColor on hover, playing a clip on entry.
 * Releasing the mouse fades to white over one second and loads the Menu scene.
 */
using UnityEngine;

[System.Serializable]
public class GoToMenu : MonoBehaviour {
		public Color textColor = Color.black;
		public Color textColor2 = Color.black;
		public AudioClip enterAudio;
		private AudioSource EnterAudio = null;

		void Start () {
		renderer.material.color = textColor2;

		EnterAudio = gameObject.AddComponent<AudioSource>();
		EnterAudio.loop = false;
		EnterAudio.playOnAwake = false;
		EnterAudio.clip = enterAudio;
		EnterAudio.volume = 1;
	
	}
		
	void OnMouseEnter () {
		renderer.material.color = textColor;
		EnterAudio.Play();
	}
	
	void OnMouseExit () {
		renderer.material.color = textColor2;
	}
	
	void OnMouseUp() {
		LevelLoadFade.FadeAndLoadLevel("Menu", Color.white, 1);
	}
}
