// Stand-in for the iTween tweening library, written from its callers in src/: each call starts a
// tween on the target that carries a value from where it is to the goal over `time` seconds, one
// step a frame (time 0: at once); a new tween of the same kind on the object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring }

	string kind, onupdate;
	float time, elapsed;
	EaseType ease;
	Action<float> apply;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void AudioTo (GameObject target, float volume, float pitch, float time) {
		AudioSource source = target.GetComponent<AudioSource>();
		float volume0 = source.volume, pitch0 = source.pitch;
		Begin(target, "audio", time, EaseType.linear, null, f => {
			source.volume = volume0 + (volume - volume0) * f;
			source.pitch = pitch0 + (pitch - pitch0) * f;
		});
	}

	public static void ColorTo (GameObject target, Color color, float time) {
		ColorTo(target, Hash("color", color, "time", time));
	}

	// "namedcolorvalue" names a colour of the material other than its main one.
	public static void ColorTo (GameObject target, Hashtable args) {
		Material material = target.GetComponent<Renderer>().material;
		string named = args["namedcolorvalue"] as string;
		Color from = named == null ? material.color : material.GetColor(named), to = (Color)args["color"];
		Begin(target, "color", Seconds(args), Ease(args), null, f => {
			if (named == null)
				material.color = Color.Lerp(from, to, f);
			else
				material.SetColor(named, Color.Lerp(from, to, f));
		});
	}

	// The alpha of the renderer's colour, or of the GUIText's where there is no renderer.
	public static void FadeTo (GameObject target, float alpha, float time) {
		Renderer renderer = target.GetComponent<Renderer>();
		Material material = renderer ? renderer.material : target.GetComponent<GUIText>().material;
		float from = material.color.a;
		Begin(target, "fade", time, EaseType.linear, null, f => material.color.a = from + (alpha - from) * f);
	}

	// "onupdate" names a message sent to the target each step; it needs no receiver.
	public static void MoveTo (GameObject target, Hashtable args) {
		Transform transform = target.transform;
		Vector3 from = transform.position, to = (Vector3)args["position"];
		Begin(target, "move", Seconds(args), Ease(args), args["onupdate"] as string, f => transform.position = from + (to - from) * f);
	}

	static float Seconds (Hashtable args) {
		return args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
	}

	static EaseType Ease (Hashtable args) {
		return args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	static void Begin (GameObject target, string kind, float time, EaseType ease, string onupdate, Action<float> apply) {
		foreach (Component c in target.components.ToArray())
			if (c is iTween running && running.kind == kind) {
				running.enabled = false;
				Destroy(running);
			}
		if (time <= 0) {
			apply(1);
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = time;
		tween.ease = ease;
		tween.onupdate = onupdate;
		tween.apply = apply;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float f = Math.Min(1, elapsed / time);
		// The spring overshoots the goal and settles on it as f reaches 1.
		apply(ease == EaseType.spring ? 1 - (float)(Math.Pow(1 - f, 2) * Math.Cos(f * 3 * Math.PI)) : f);
		if (onupdate != null)
			gameObject.SendMessage(onupdate);
		if (f >= 1) {
			enabled = false;
			Destroy(this);
		}
	}
}
