// Stand-in for Unity's math types: Vector3, Quaternion, Color, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		// As in Unity: equal when less than 1e-5 apart, so that a Lerp reaches its goal.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		/// <summary>
		/// Equals uses the approximate == here, unlike Unity, whose Equals compares exactly.
		/// </summary>
		public override bool Equals(object other) => other is Vector3 && this == (Vector3)other;

		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	// Kept as Euler angles: nothing here turns by it.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black => new Color { a = 1 };
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// max left out, as in Unity's int Range
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
