// A stand-in for the Unity engine: the built-in components that src/ uses. No rendering, sound or physics.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, bool> parameters = new ();
		Dictionary<int, float> weights = new ();
		// Host side: the functions that the clip started by a parameter sends as animation events.
		public Dictionary<string, string[]> events = new ();

		public void SetBool (string name, bool value) {
			parameters[name] = value;
			if (value && events.TryGetValue (name, out var functions))
				foreach (var f in functions) gameObject.SendMessage (f);
		}

		// A trigger stays set, as no transition consumes it here; setting it again while set starts nothing.
		public void SetTrigger (string name) {
			if (!GetBool (name)) SetBool (name, true);
		}

		public bool GetBool (string name) => parameters.TryGetValue (name, out var v) && v;
		public void SetLayerWeight (int layerIndex, float weight) => weights[layerIndex] = weight;
		public float GetLayerWeight (int layerIndex) => weights.TryGetValue (layerIndex, out var w) ? w : 0f;

		internal override Component Copy () {
			var a = (Animator)base.Copy ();
			a.parameters = new (parameters);
			a.weights = new (weights);
			return a;
		}
	}

	public class AudioClip : Object {
	}

	// Nothing is heard; a clip plays until it is stopped.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	// The velocity is kept as set: the host places the bodies.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	// A box of size around its transform.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size = new Vector2 (1f, 1f);
		internal Vector3 half => new Vector3 (size.x / 2f, size.y / 2f, 0f);

		internal bool Overlaps (Collider2D o) {
			var d = transform.position - o.transform.position;
			return Mathf.Abs (d.x) < half.x + o.half.x && Mathf.Abs (d.y) < half.y + o.half.y;
		}
	}

	public class Collider : Component {
		public Vector3 size = Vector3.one;
	}

	public class Sprite : Object {
		public Rect rect;
		public float pixelsPerUnit = 100f;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;

		public Bounds bounds {
			get {
				var s = transform.lossyScale;
				return new Bounds (transform.position, new Vector3 (Mathf.Abs (s.x) * sprite.rect.width, Mathf.Abs (s.y) * sprite.rect.height, 0f) / sprite.pixelsPerUnit);
			}
		}
	}

	// Orthographic, looking along +z; the host sets its pixel size.
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public int pixelWidth = 800, pixelHeight = 600;
		public float aspect => (float)pixelWidth / pixelHeight;
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Ray ScreenPointToRay (Vector3 p) {
			var c = transform.position;
			var origin = new Vector3 (c.x + (2f * p.x / pixelWidth - 1f) * orthographicSize * aspect, c.y + (2f * p.y / pixelHeight - 1f) * orthographicSize, c.z);
			return new Ray (origin, new Vector3 (0f, 0f, 1f));
		}
	}
}
