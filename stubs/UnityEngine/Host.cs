// A stand-in for the Unity engine: the host side that Unity's player would be. It holds the scene table,
// loads scenes and runs frames: Start, FixedUpdate, trigger messages, Update, Invoke, destroys, level loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		// Builder i makes scene i, as Unity's build settings list them.
		public static Action[] scenes;
		internal static readonly List<GameObject> objects = new ();
		internal static readonly List<Object> doomed = new ();
		internal static int? pendingLoad;
		static HashSet<(Collider2D, Collider2D)> touching = new ();

		public static void Load (int index) {
			foreach (var g in objects.ToList ()) Mark (g);
			doomed.Clear ();
			touching.Clear ();
			Application.loadedLevel = index;
			scenes[index] ();
		}

		// Takes a built object out of the level, to be instantiated as a prefab.
		public static GameObject Prefab (GameObject g) {
			objects.Remove (g);
			foreach (var t in g.transform.children) Prefab (t.gameObject);
			return g;
		}

		public static void Frame (int count = 1) {
			while (count-- > 0) Step ();
		}

		static void Step () {
			Time.time += Time.deltaTime;
			var live = Live<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			foreach (var b in live.Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (var b in live) b.Call ("FixedUpdate");
			Triggers ();
			foreach (var b in live) b.Call ("Update");
			foreach (var b in live)
				foreach (var i in b.invokes.Where (i => i.at <= Time.time).ToList ()) {
					b.invokes.Remove (i);
					b.Call (i.method);
				}
			foreach (var g in doomed.OfType<GameObject> ()) {
				g.transform.parent?.children.Remove (g.transform);
				Mark (g);
			}
			doomed.Clear ();
			Input.mouseReleased = false;
			if (pendingLoad is int level) {
				pendingLoad = null;
				Load (level);
			}
		}

		// Trigger messages between overlapping boxes when one of them is a trigger.
		static void Triggers () {
			var cs = Live<Collider2D> ().ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].Overlaps (cs[j])) now.Add ((cs[i], cs[j]));
			foreach (var p in now) Send (p, touching.Contains (p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var p in touching.Where (p => !now.Contains (p) && p.Item1 && p.Item2)) Send (p, "OnTriggerExit2D");
			touching = now;
		}

		static void Send ((Collider2D a, Collider2D b) p, string message) {
			p.a.gameObject.SendMessage (message, p.b);
			p.b.gameObject.SendMessage (message, p.a);
		}

		static void Mark (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			foreach (var c in g.components) c.destroyed = true;
			foreach (var t in g.transform.children) Mark (t.gameObject);
		}

		internal static IEnumerable<T> Live<T> (int layerMask = -1) =>
			objects.Where (o => o.activeInHierarchy && (layerMask >> o.layer & 1) == 1).SelectMany (o => o.components.OfType<T> ());

		// Whether the segment from a to b crosses the box of half size around center.
		internal static bool Crosses (Vector3 a, Vector3 b, Vector3 center, Vector3 half) {
			float t0 = 0f, t1 = 1f;
			for (int i = 0; i < 3; i++) {
				float lo = center[i] - half[i], hi = center[i] + half[i], d = b[i] - a[i];
				if (d == 0f) {
					if (a[i] < lo || a[i] > hi) return false;
					continue;
				}
				float u = (lo - a[i]) / d, v = (hi - a[i]) / d;
				t0 = Math.Max (t0, Math.Min (u, v));
				t1 = Math.Min (t1, Math.Max (u, v));
			}
			return t0 <= t1;
		}

		// Clones the object with its components and children; references inside it point at the copies.
		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object> ();
			var clone = Clone (original, map);
			foreach (var k in map.Values.OfType<Component> ())
				for (var t = k.GetType (); t != typeof (Object); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (k) is Object v && map.TryGetValue (v, out var copy)) f.SetValue (k, copy);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var m in map.Values.OfType<MonoBehaviour> ()) m.Call ("Awake");
			return clone;
		}

		static GameObject Clone (GameObject o, Dictionary<object, object> map) {
			var c = new GameObject (o.name) { tag = o.tag, layer = o.layer, activeSelf = o.activeSelf };
			c.components.Clear ();
			map[o] = c;
			foreach (var k in o.components) {
				var copy = k.Copy ();
				map[k] = copy;
				c.components.Add (copy);
			}
			foreach (var t in o.transform.children) {
				var child = Clone (t.gameObject, map).transform;
				child.parent = c.transform;
				c.transform.children.Add (child);
			}
			return c;
		}
	}
}
