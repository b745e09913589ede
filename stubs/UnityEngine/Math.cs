// Stand-in for the game engine: vectors, colours, rotations and the maths helpers the scripts call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// No == operator is declared here, unlike Unity's Vector3, whose == compares within a small
	/// tolerance; comparisons here go through the exact field-by-field struct Equals.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0) return target;
			return current + d * (maxDistanceDelta / dist);
		}
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// Only records the three angles, so eulerAngles returns them as given, while Unity builds
		/// a real rotation and reads eulerAngles back normalised to 0 to 360.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float SmoothStep(float from, float to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Critically damped spring over one frame of scaled time.
			float deltaTime = Time.deltaTime;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * deltaTime;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if (target - current > 0f == output > target)
			{
				output = target;
				currentVelocity = deltaTime > 0 ? (output - target) / deltaTime : 0;
			}
			return output;
		}
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}
}
