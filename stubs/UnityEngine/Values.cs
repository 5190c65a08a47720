// A stand-in for the Unity engine: its value types.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3 (1f, 1f, 1f);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);

		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var offset = target - current;
			var distance = offset.magnitude;
			return distance <= maxDistanceDelta ? target : current + offset / distance * maxDistanceDelta;
		}

		/// <summary>
		/// Prints only x and y, with up to two decimals; Unity's Vector3 prints z as well.
		/// </summary>
		public override string ToString () => $"({x:0.##}, {y:0.##})";
	}

	// A rotation is kept and not applied.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler (Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs (f);
	}
}
