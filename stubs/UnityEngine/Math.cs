// Stand-in for the Unity engine: vectors, rotations, colours, Mathf and Random.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2 (0f, 1f);

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z = 0f) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down => new Vector3 (0f, -1f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 zero => new Vector3 (0f, 0f, 0f);
		public static Vector3 one => new Vector3 (1f, 1f, 1f);

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0f ? this * (1f / magnitude) : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Euler angles in Unity's order (z, then x, then y) and the Hamilton product, as System.Numerics
	// has them.
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		Quaternion (N.Quaternion q) {
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		N.Quaternion Numeric => new N.Quaternion (x, y, z, w);
		const float Deg2Rad = MathF.PI / 180f;

		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);

		public static Quaternion Euler (float x, float y, float z) =>
			new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.Numeric * b.Numeric);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), q.Numeric);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		public static float Angle (Quaternion a, Quaternion b) {
			float dot = MathF.Min (MathF.Abs (N.Quaternion.Dot (a.Numeric, b.Numeric)), 1f);
			return dot > 0.999999f ? 0f : MathF.Acos (dot) * 2f / Deg2Rad;
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) =>
			new Quaternion (N.Quaternion.Slerp (a.Numeric, b.Numeric, Math.Clamp (t, 0f, 1f)));

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = Angle (from, to);
			return angle == 0f ? to : new Quaternion (N.Quaternion.Slerp (from.Numeric, to.Numeric, MathF.Min (1f, maxDegreesDelta / angle)));
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color (1f, 0f, 0f);
		public static Color green => new Color (0f, 1f, 0f);
		public static Color blue => new Color (0f, 0f, 1f);

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		public override string ToString () => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public static class Mathf {
		public static float Abs (float f) => MathF.Abs (f);

		public static float PingPong (float t, float length) {
			float repeated = t - MathF.Floor (t / (length * 2f)) * length * 2f;
			return length - MathF.Abs (repeated - length);
		}

		// A critically damped spring towards target, stepped by this frame's deltaTime; it never
		// overshoots the target.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			float deltaTime = Time.deltaTime;
			if (deltaTime <= 0f) {
				return current;
			}
			smoothTime = MathF.Max (0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if (target - current > 0f == output > target) {
				output = target;
				currentVelocity = 0f;
			}
			return output;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>
		/// This stub gives values from 0 up to but not including 1, while Unity's Random.value can
		/// also return 1.
		/// </summary>
		public static float value => (float)generator.NextDouble ();

		// The top is excluded, as in Unity's int overload.
		public static int Range (int minInclusive, int maxExclusive) =>
			minInclusive < maxExclusive ? generator.Next (minInclusive, maxExclusive) : minInclusive;

		public static void InitState (int seed) => generator = new System.Random (seed);
	}
}
