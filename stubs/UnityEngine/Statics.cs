// A stand-in for the Unity engine: time, input, casts, layers and the application.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// One fixed step per frame.
	public static class Time {
		public static float deltaTime => 0.02f;
		public static float fixedDeltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { X, Z, LeftArrow, RightArrow }

	public static class Input {
		// Host side: the keys held, and whether the left button is released this frame.
		public static readonly HashSet<KeyCode> held = new ();
		public static bool mouseReleased;
		public static Vector3 mousePosition;
		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseReleased;
	}

	public static class Physics2D {
		public static bool Linecast (Vector2 start, Vector2 end, int layerMask) =>
			Host.Live<Collider2D> (layerMask).Any (c => Host.Crosses (start, end, c.transform.position, c.half));
	}

	public static class Physics {
		public static bool Raycast (Ray ray, float distance, int layerMask) =>
			Host.Live<Collider> (layerMask).Any (c => Host.Crosses (ray.origin, ray.origin + ray.direction * distance, c.transform.position, c.size * 0.5f));
	}

	public struct LayerMask {
		// Unity's built-in layers; the host names its own from 8 on.
		public static readonly string[] names = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.Concat (new string[26]).ToArray ();
		public static int NameToLayer (string layerName) => Array.IndexOf (names, layerName);
		public static int GetMask (params string[] layerNames) => layerNames.Sum (n => 1 << NameToLayer (n));
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) => Host.pendingLoad = index;
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);
	}
}
