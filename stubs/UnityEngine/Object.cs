// A stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// Only game objects given here are taken out at the end of the frame; a component stays on
		/// its object, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj) Host.doomed.Add (obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Instantiate ((GameObject)original, position, rotation);
		}

		// Unity's null rule: a destroyed object is null.
		public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Host.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			(c as MonoBehaviour)?.Call ("Awake");
			return c;
		}

		/// <summary>
		/// A message with no receiver does nothing here, whereas Unity's default logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) b.Call (methodName, value);
		}

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public Collider2D collider2D => GetComponent<Collider2D> ();
		internal virtual Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<(string method, float at)> invokes = new ();

		public void Invoke (string methodName, float time) => invokes.Add ((methodName, Time.time + time));

		// Calls a message method, whatever its access, as Unity does.
		internal void Call (string method, object value = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		internal override Component Copy () {
			var m = (MonoBehaviour)base.Copy ();
			m.started = false;
			m.invokes = new ();
			return m;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		public Transform parent { get; internal set; }
		internal List<Transform> children = new ();

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale);
		public int childCount => children.Count;

		public Vector3 position {
			// This ignores the parent's rotation, unlike Unity, where a rotated parent turns its
			// children's positions.
			get => parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition);
			set {
				if (parent == null) {
					localPosition = value;
					return;
				}
				Vector3 d = value - parent.position, s = parent.lossyScale;
				localPosition = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		// Keeps the world position, as Unity's SetParent does.
		public void SetParent (Transform p) {
			var world = position;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = world;
		}

		/// <summary>
		/// Looks only at direct children, by exact name; a path such as "a/b" finds nothing here,
		/// unlike Unity.
		/// </summary>
		public Transform Find (string name) => children.FirstOrDefault (c => c.name == name);
		public Transform FindChild (string name) => Find (name);

		internal override Component Copy () {
			var t = (Transform)base.Copy ();
			t.children = new ();
			return t;
		}
	}
}
