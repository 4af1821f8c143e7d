// Plain stand-in for the Unity engine, written for this project: vectors, rotations, random numbers,
// game time and debug drawing, with only the members that the game's scripts and the example call.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3 (1f, 0f, 0f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		internal static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (Dot (this, this));
				return length > 0f ? this * (1f / length) : this;
			}
		}
	}

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		/// <summary>
		/// Degrees; as in Unity, z is applied first, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		static Quaternion AngleAxis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360.0;
			Vector3 v = axis.normalized * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
			Vector3 from = fromDirection.normalized;
			Vector3 to = toDirection.normalized;
			float dot = Vector3.Dot (from, to);
			if (dot < -0.999999f) {
				Vector3 axis = Vector3.Cross (Vector3.right, from);
				return AngleAxis (180f, Vector3.Dot (axis, axis) > 1e-6f ? axis : Vector3.Cross (Vector3.up, from));
			}
			Vector3 c = Vector3.Cross (from, to);
			return Normalize (new Quaternion (c.x, c.y, c.z, 1f + dot));
		}

		/// <summary>
		/// Linear blend along the shorter way, normalized; t is clamped to 0..1.
		/// </summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
			return Normalize (new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t));
		}

		static Quaternion Normalize (Quaternion q) {
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return length > 0f ? new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length) : identity;
		}

		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2f;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Color {
		/// <summary>
		/// Gives the default Color, all four components 0, unlike Unity, whose red is (1, 0, 0, 1).
		/// </summary>
		public static Color red { get { return new Color (); } }
	}

	public static class Mathf {

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp01 (t);
		}

		internal static float Clamp01 (float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}
	}

	public static class Random {

		/// <summary>
		/// min to max - 1: max is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return Engine.random.Next (min, Math.Max (min, max));
		}
	}

	public static class Time {
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Debug {

		/// <summary>
		/// A renderer's work: draws nothing.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) {
		}
	}
}
