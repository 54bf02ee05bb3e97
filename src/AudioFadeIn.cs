/*
 * On awake, tweens this object's audio volume and pitch to 1 over three seconds.
 */
using UnityEngine;

[System.Serializable]
public class AudioFadeIn : MonoBehaviour {
	void Awake () {
		iTween.AudioTo(gameObject, 1f, 1f, 3f);
	}
}
