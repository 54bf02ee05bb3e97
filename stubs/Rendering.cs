// Stand-in for Unity's rendering, sound, animation and GUI parts. Nothing is drawn or heard: each
// keeps the state that the scripts set, and GUI calls are recorded in Host.Gui for the frame.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {
	public class Material {
		public Color color = Color.white;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color GetColor (string name) {
			return colors.TryGetValue(name, out Color c) ? c : Color.black;
		}

		public void SetColor (string name, Color value) {
			colors[name] = value;
		}

		internal Material Copy () {
			Material m = new Material { color = color };
			foreach (KeyValuePair<string, Color> pair in colors)
				m.colors[pair.Key] = pair.Value;
			return m;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override void Cloned () {
			material = material.Copy();
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Material material = new Material();

		internal override void Cloned () {
			material = material.Copy();
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public int cullingMask = -1;

		public static Camera main {
			get {
				foreach (GameObject o in Host.objects)
					if (o.active && o.tag == "MainCamera" && o.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public static class RenderSettings {
		public static Color ambientLight = Color.black;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings {
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class AudioClip : Object {
		public readonly float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1, rolloffFactor = 1;
		public bool loop, playOnAwake = true;
		double playedAt = double.NaN;

		/// <summary>
		/// Playback time ignores pitch, unlike Unity, where a pitch of 2 ends a clip in half its
		/// length.
		/// </summary>
		public bool isPlaying { get { return clip && !double.IsNaN(playedAt) && (loop || Host.now - playedAt < clip.length); } }

		public void Play () {
			playedAt = Host.now;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			GameObject temporary = new GameObject("One shot audio");
			temporary.transform.position = position;
			AudioSource source = temporary.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Object.Destroy(temporary, clip.length);
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public WrapMode wrapMode;
		public int layer;
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// A name with no state gets a new one, unlike Unity, which returns null for a clip the
		/// Animation does not hold.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState { wrapMode = wrapMode };
				return state;
			}
		}

		public void Play (string name) {
			playing = name;
		}

		public void CrossFade (string name) {
			playing = name;
		}

		public void Stop () {
			playing = null;
		}

		/// <summary>
		/// Only the last name given to Play or CrossFade counts, and it stays playing until Stop.
		/// In Unity, clips on other layers play together and a clip set to Once stops at its end.
		/// </summary>
		public bool IsPlaying (string name) {
			return playing == name;
		}

		internal override void Cloned () {
			states = new Dictionary<string, AnimationState>(states);
		}
	}

	public static class GUI {
		static readonly Stack<Rect> groups = new Stack<Rect>();

		// Records the rect moved by the open group's offset, and returns it.
		internal static Rect Draw (Rect position, object content) {
			if (groups.Count > 0) {
				position.x += groups.Peek().x;
				position.y += groups.Peek().y;
			}
			Host.Gui.Add((position, content));
			return position;
		}

		public static void Label (Rect position, Texture image) {
			Draw(position, image);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw(position, image);
		}

		public static void BeginGroup (Rect position) {
			groups.Push(Draw(position, null));
		}

		public static void EndGroup () {
			groups.Pop();
		}
	}

	public static class GUILayout {
		public static bool Button (string text) {
			GUI.Draw(new Rect(), text);
			return Host.guiClicks.Remove(text);
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawCube (Vector3 center, Vector3 size) {
		}

		public static void DrawWireCube (Vector3 center, Vector3 size) {
		}
	}

	public static class GL {
		public static void PushMatrix () {
		}

		public static void PopMatrix () {
		}

		public static void MultMatrix (Matrix4x4 matrix) {
		}
	}
}
