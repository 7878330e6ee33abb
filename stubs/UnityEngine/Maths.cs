// Stand-in for the Unity engine, not Unity's code: the vector maths and random numbers that the
// game's scripts, MouseOrbit and host/ use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		internal float magnitude => MathF.Sqrt(Dot(this, this));
		internal Vector3 normalized => this / magnitude;

		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2(0, 1);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	// A rotation, kept as the three axes that it turns x, y and z into.
	public struct Quaternion {
		readonly Vector3 x, y, z;

		Quaternion(Vector3 x, Vector3 y, Vector3 z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal static readonly Quaternion identity = new Quaternion(new Vector3(1, 0, 0), Vector3.up, Vector3.forward);

		// Looks along forward with y as near to world up as it can be.
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 z = forward.normalized;
			Vector3 x = Vector3.Cross(Vector3.up, z);
			x = x.magnitude > 1e-5f ? x.normalized : new Vector3(1, 0, 0);
			return new Quaternion(x, Vector3.Cross(z, x), z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) => q.x * v.x + q.y * v.y + q.z * v.z;

		// This rotation followed by a turn of angle radians about a world axis.
		internal Quaternion Turned(Vector3 axis, float angle) {
			Vector3 k = axis.normalized;
			Vector3 Turn(Vector3 v) => v * MathF.Cos(angle) + Vector3.Cross(k, v) * MathF.Sin(angle) + k * (Vector3.Dot(k, v) * (1 - MathF.Cos(angle)));
			return new Quaternion(Turn(x), Turn(y), Turn(z));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// Places on the screen are not kept: the host shows what was drawn, not where.
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}

	public static class Mathf {
		public const float PI = MathF.PI;
		public const float Deg2Rad = PI / 180;

		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The max is excluded.
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

		// The max is included.
		public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
	}
}
