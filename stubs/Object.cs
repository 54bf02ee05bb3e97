// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): plain classes that the host (Host.cs) drives frame by frame. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool (Object o) {
			return o is object && o.alive;
		}

		public static void Destroy (Object o) {
			Host.Destroy(o, 0);
		}

		public static void Destroy (Object o, float t) {
			Host.Destroy(o, t);
		}

		/// <summary>
		/// Only a GameObject may be passed; a component throws InvalidCastException. Unity accepts
		/// a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) {
			((GameObject)o).keep = true;
		}

		/// <summary>
		/// Only GameObjects can be cloned here. Unity also accepts a component and returns its
		/// copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone((GameObject)original, position, rotation);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			components.Add(new Transform { go = this });
			Host.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActiveRecursively (bool state) {
			Host.SetActive(this, state);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (string type) {
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in new[] { a.GetType(type), a.GetType("UnityEngine." + type) })
					if (t != null && t.IsSubclassOf(typeof(Component)))
						return AddComponent(t);
			throw new ArgumentException("No component type named " + type);
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// Any tag string is accepted. Unity throws when the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Host.objects.Find(o => o.active && o.tag == tag);
		}

		public void SendMessage (string methodName) {
			SendMessage(methodName, null);
		}

		/// <summary>
		/// A message that no method answers is silently ignored. Unity's default logs an error when
		/// there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (active)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour m && m.alive)
						Host.Send(m, methodName, value);
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		internal override bool alive { get { return !destroyed && go != null && !go.destroyed; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public Component GetComponent (Type type) {
			return go.GetComponent(type);
		}

		public T GetComponent<T> () where T : Component {
			return go.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (!found && child.gameObject.active)
					found = child.GetComponentInChildren<T>();
			return found;
		}

		// A copy for Instantiate; parts that must not be shared are renewed in Cloned.
		internal Component Copy () {
			// Every field is copied, private ones included. Unity copies only serialized fields.
			Component c = (Component)MemberwiseClone();
			c.Cloned();
			return c;
		}

		internal virtual void Cloned () {
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour m)
					Host.Enabled(m);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Host.StartRoutine(this, routine);
		}

		internal override void Cloned () {
			awoken = started = false;
		}
	}

	public sealed class Transform : Component {
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// Parent scale is ignored here. In Unity, a scaled parent also scales the child's
			// offset.
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation {
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, localScale); } }

		public void DetachChildren () {
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
