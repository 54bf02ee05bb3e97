/*
 * A selectable ball button that is active only when its levelBecomeActive value is at most the
 * saved LevelAmount minus two. An inactive button shows a faint translucent colour and ignores the
 * mouse. An active button swaps its text colour on hover, plays a sound and fades in the ball
 * image, and reverses this on exit. Releasing the mouse stores number in MainController.number,
 * plays a click and flashes the image's emission.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BallSelect : MonoBehaviour {
	public int levelBecomeActive = 0;
	public int number = 0;
	public Color textColor = Color.black;
	public Color textColor2  = Color.black;
	public bool activated  = false;	
	public AudioClip enterAudio;
	public AudioClip clickAudio;
	public GameObject ballImage;

	private AudioSource EnterAudio = null;
	private AudioSource ClickAudio = null;
	private int lvlCount = 0;

	void Start () {
		lvlCount = PlayerPrefs.GetInt("LevelAmount") - 2;
		// Example: LevelAmount 5 gives lvlCount 3, so buttons with levelBecomeActive 0 to 3
		// activate and a button with 4 stays dim.
		if (levelBecomeActive == lvlCount || levelBecomeActive < lvlCount) activated = true;
		if (activated) renderer.material.color = textColor2;
		else renderer.material.color = new Color(0,0,0,0.2f);
		// The ball image starts as fully transparent white, so hovering has something to fade in
		// from.
		iTween.ColorTo(ballImage, new Color(1,1,1,0), 0);
		
		EnterAudio = gameObject.AddComponent<AudioSource>();
		EnterAudio.loop = false;
		EnterAudio.playOnAwake = false;
		EnterAudio.clip = enterAudio;
		EnterAudio.volume = 1;
			
		ClickAudio = gameObject.AddComponent<AudioSource>();
		ClickAudio.loop = false;
		ClickAudio.playOnAwake = false;
		ClickAudio.clip = clickAudio;
		ClickAudio.volume = 1;
		
		
	}
	
	void OnMouseEnter () {
		if (activated) {
		renderer.material.color = textColor;
		EnterAudio.Play();
		iTween.ColorTo(ballImage, Color.white, 0.2f);
		}
	}
	
	void OnMouseExit () {
		if (activated) {
		renderer.material.color = textColor2;
		iTween.ColorTo(ballImage, new Color(1,1,1,0), 0.2f);
		}
	}


IEnumerator OnMouseUp() {
	if (activated) {
		MainController.number = number;
		ClickAudio.Play();
		// The emission is set to white at once, and after the yield it fades to clear over half a
		// second.
		iTween.ColorTo(ballImage, iTween.Hash("color",Color.white, "time",0f, "namedcolorvalue","_Emission"));
		yield return new WaitForSeconds(0);
		iTween.ColorTo(ballImage, iTween.Hash("color",Color.clear, "time", 0.5f, "namedcolorvalue","_Emission"));
	}
			
	}
}
