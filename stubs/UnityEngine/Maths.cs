// Stand-in for the Unity engine (not Unity's code): vectors, rectangles, maths, random numbers and time.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up => new Vector2 (0, 1);

		/// <summary>
		/// Any index but 0 gives y in this stub; Unity throws outside 0 and 1.
		/// </summary>
		public float this[int i] => i == 0 ? x : y;

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a) => new Vector2 (-a.x, -a.y);
		public static Vector2 operator * (Vector2 a, float f) => new Vector2 (a.x * f, a.y * f);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);

		public void Normalize ()
		{
			float m = (float)Math.Sqrt (x * x + y * y + z * z);
			this = m > 1e-5f ? this * (1 / m) : new Vector3 ();
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf
	{
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Abs (float f) => Math.Abs (f);
		/// <summary>
		/// Math.Clamp throws when min exceeds max, but Unity's Mathf.Clamp does not.
		/// </summary>
		public static float Clamp (float f, float min, float max) => Math.Clamp (f, min, max);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed in this stub; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}
}
