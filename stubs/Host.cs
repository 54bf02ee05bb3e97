// The host: stands in for the Unity engine's player loop and scene loading. Not Unity API. The
// program in example/ and the tests set the build list here, run frames and hand in the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn {
	public static class Host {
		// What GUI calls drew in the last frame, and what script callbacks threw.
		public static readonly List<(Rect rect, object content)> Gui = new List<(Rect, object)>();
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly List<(string name, Action build)> build = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<string> held = new HashSet<string>(), guiClicks = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Vector3 mouse;
		internal static double now;
		static int frame;
		static bool loading;
		static readonly List<GameObject> loaded = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object doomed, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject pointed;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		public static bool Quit { get; internal set; }

		// A new run: the scenes in build order, each built in code by its builder; nothing loaded yet.
		public static void Build (params (string name, Action build)[] scenes) {
			foreach (GameObject o in objects.ToArray())
				Kill(o);
			build.Clear();
			build.AddRange(scenes);
			routines.Clear();
			doomed.Clear();
			Gui.Clear();
			Errors.Clear();
			held.Clear();
			axes.Clear();
			guiClicks.Clear();
			PlayerPrefs.values.Clear();
			Physics.Reset();
			now = frame = 0;
			Quit = false;
			pointed = null;
			mouse = Vector3.zero;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			Application.loadedLevel = 0;
		}

		public static void Frame () {
			frame++;
			now += Time.deltaTime;
			foreach (MonoBehaviour m in Behaviours(false))
				if (!m.started && m.alive) {
					m.started = true;
					Send(m, "Start");
				}
			// FixedUpdate runs exactly once per frame, with the frame's deltaTime. Unity runs it
			// on its own fixed timestep, zero or several times a frame.
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner.alive) {
					routines.Remove(r);
					continue;
				}
				// A routine whose object is inactive waits and resumes once the object is active
				// again. Unity stops an object's coroutines when the object is deactivated.
				if (r.frame == frame || now < r.due - 1e-6 || !r.owner.gameObject.active)
					continue;
				bool more = false;
				try {
					more = Step(r);
				} catch (Exception e) {
					Report(e);
				}
				if (!more)
					routines.Remove(r);
			}
			Each("LateUpdate");
			foreach (Camera c in Live<Camera>())
				if (c.enabled)
					foreach (Component m in c.gameObject.components.ToArray())
						if (m is MonoBehaviour b && b.enabled && b.started && b.alive)
							Send(b, "OnPreCull");
			Gui.Clear();
			Each("OnGUI");
			foreach ((Object o, double at) in doomed.ToArray())
				if (at <= now + 1e-6) {
					doomed.Remove((o, at));
					Kill(o);
				}
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Quit; i--)
				Frame();
		}

		public static void Load (int index) {
			if (index < 0 || index >= build.Count) {
				Report(new ArgumentException("Level " + index + " is not in the build list"));
				return;
			}
			foreach (GameObject o in objects.ToArray()) {
				Transform root = o.transform;
				while (root.parent)
					root = root.parent;
				if (!root.gameObject.keep)
					Kill(o);
			}
			Application.loadedLevel = index;
			loading = true;
			build[index].build();
			loading = false;
			GameObject[] fresh = loaded.ToArray();
			loaded.Clear();
			foreach (GameObject o in fresh)
				Wake(o);
			foreach (MonoBehaviour m in Behaviours(false))
				Send(m, "OnLevelWasLoaded", index);
		}

		public static void Hold (params string[] names) {
			held.UnionWith(names);
		}

		public static void Release (params string[] names) {
			held.ExceptWith(names);
		}

		public static void Axis (string name, float value) {
			axes[name] = value;
		}

		public static void MouseAt (float x, float y) {
			mouse = new Vector3(x, y, 0);
		}

		// The mouse moves onto an object: the one pointed at before hears it leave.
		public static void Point (GameObject target) {
			if (pointed && pointed != target)
				SendTo(pointed, "OnMouseExit", null);
			if (target && target != pointed)
				SendTo(target, "OnMouseEnter", null);
			pointed = target;
		}

		/// <summary>
		/// Only OnMouseUp is sent. Unity would also send OnMouseDown on the press, and OnMouseOver
		/// each frame while pointed, which Point never sends either.
		/// </summary>
		public static void Click () {
			if (pointed)
				SendTo(pointed, "OnMouseUp", null);
		}

		public static void ClickGui (string text) {
			guiClicks.Add(text);
		}

		public static GameObject Find (string name) {
			return objects.Find(o => o.name == name);
		}

		// The active objects of the scene, in the order they were made.
		public static List<GameObject> Objects () {
			return objects.FindAll(o => o.active);
		}

		// Takes an object and its children out of the scene, to be cloned by Instantiate.
		public static void MakePrefab (GameObject o) {
			o.prefab = true;
			objects.Remove(o);
			loaded.Remove(o);
			foreach (Transform child in o.transform.children)
				MakePrefab(child.gameObject);
		}

		internal static void Register (GameObject o) {
			objects.Add(o);
			if (loading)
				loaded.Add(o);
		}

		internal static void Added (Component c) {
			if (c is MonoBehaviour m && !loading && !c.gameObject.prefab && c.gameObject.active)
				Wake(m);
		}

		static void Wake (GameObject o) {
			if (o.active && !o.prefab && !o.destroyed)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour m)
						Wake(m);
		}

		static void Wake (MonoBehaviour m) {
			if (!m.awoken) {
				m.awoken = true;
				Send(m, "Awake");
			}
			if (m.enabled && m.alive)
				Send(m, "OnEnable");
		}

		internal static void SetActive (GameObject o, bool state) {
			if (o.active == state)
				return;
			o.active = state;
			if (loading || o.prefab || loaded.Contains(o))
				return;
			if (state)
				Wake(o);
			else
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour m && m.awoken && m.enabled)
						Send(m, "OnDisable");
		}

		internal static void Enabled (MonoBehaviour m) {
			if (m.awoken && m.gameObject.active && m.alive)
				Send(m, m.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void Destroy (Object o, float delay) {
			doomed.Add((o, now + delay));
		}

		/// <summary>
		/// Destroyed behaviours get OnDisable but never OnDestroy, which Unity sends.
		/// </summary>
		static void Kill (Object o) {
			if (o.destroyed)
				return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray())
					Kill(child.gameObject);
				foreach (Component c in g.components.ToArray())
					Kill(c);
				g.destroyed = true;
				objects.Remove(g);
				g.transform.parent?.children.Remove(g.transform);
			} else if (o is Component c) {
				if (c is MonoBehaviour m && m.awoken && m.enabled && c.gameObject.active)
					Send(m, "OnDisable");
				c.destroyed = true;
				if (!(c is Transform))
					c.gameObject.components.Remove(c);
			}
		}

		// Instantiate: the hierarchy is copied, then each copied field that points into the
		// original hierarchy is pointed at the copy, then the copies wake.
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only fields holding an Object or an array of Objects are remapped to the copy. A
			// List of references keeps pointing at the original, whereas Unity remaps lists too.
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); o is Component && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(o);
						if (value is Object v && map.ContainsKey(v))
							f.SetValue(o, map[v]);
						else if (value is Object[] list) {
							list = (Object[])list.Clone();
							for (int i = 0; i < list.Length; i++)
								if (list[i] is object && map.ContainsKey(list[i]))
									list[i] = map[list[i]];
							f.SetValue(o, list);
						}
					}
			foreach (Object o in map.Values)
				if (o is GameObject g && !loading)
					Wake(g);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			Transform from = original.transform, to = copy.transform;
			if (parent)
				to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component k = c.Copy();
					k.go = copy;
					copy.components.Add(k);
					map[c] = k;
				}
			foreach (Transform child in from.children)
				Copy(child.gameObject, to, map);
			return copy;
		}

		// Live components of a type on the active objects of the scene.
		internal static List<T> Live<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject o in objects)
				if (o.active)
					foreach (Component c in o.components)
						if (c is T t && c.alive)
							found.Add(t);
			return found;
		}

		static List<MonoBehaviour> Behaviours (bool started) {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.awoken && m.enabled && (m.started || !started))
					found.Add(m);
			return found;
		}

		static void Each (string message) {
			foreach (MonoBehaviour m in Behaviours(true))
				if (m.alive && m.enabled && m.gameObject.active)
					Send(m, message);
		}

		internal static void SendTo (GameObject o, string message, object value) {
			if (o)
				o.SendMessage(message, value);
		}

		// A message calls the method of that name, with no parameter or the one argument; one that
		// returns IEnumerator runs as a coroutine. What it throws is reported, and the frame goes on.
		internal static void Send (MonoBehaviour m, string message, object value = null) {
			Type type = m.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						x => x.Name == message && x.GetParameters().Length < 2);
				methods[(type, message)] = method;
			}
			if (method == null)
				return;
			try {
				object result = method.Invoke(m, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine)
					StartRoutine(m, routine);
			} catch (Exception e) {
				Report(e);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step (Routine r) {
			if (!r.body.MoveNext())
				return false;
			r.frame = frame;
			r.due = now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		static void Report (Exception e) {
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}
	}
}
