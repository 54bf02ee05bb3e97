// Stand-in for the LevelLoadFade script, written from its callers in src/: an object kept across
// the load fades a full-screen colour in, loads the level, fades it out, then goes.
using System.Collections;
using UnityEngine;

public class LevelLoadFade : MonoBehaviour {
	// The full-screen colour as it would be drawn; its alpha is the fade.
	public Color color;

	public static void FadeAndLoadLevel (int level, Color color, float fadeLength) {
		Begin(level, color, fadeLength);
	}

	public static void FadeAndLoadLevel (string level, Color color, float fadeLength) {
		Begin(level, color, fadeLength);
	}

	static void Begin (object level, Color color, float fadeLength) {
		GameObject fade = new GameObject("Fade");
		DontDestroyOnLoad(fade);
		LevelLoadFade fader = fade.AddComponent<LevelLoadFade>();
		fader.color = color;
		fader.StartCoroutine(fader.Fade(level, fadeLength));
	}

	IEnumerator Fade (object level, float fadeLength) {
		for (float t = 0; t < fadeLength; t += Time.deltaTime) {
			color.a = t / fadeLength;
			yield return null;
		}
		color.a = 1;
		if (level is string name)
			Application.LoadLevel(name);
		else
			Application.LoadLevel((int)level);
		for (float t = 0; t < fadeLength; t += Time.deltaTime) {
			color.a = 1 - t / fadeLength;
			yield return null;
		}
		Destroy(gameObject);
	}
}
