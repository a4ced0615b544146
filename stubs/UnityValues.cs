// Stand-in for Unity's value types and static services (UnityEngine): vectors, rotations, rects,
// colours, Mathf, Random, Time, Input, Screen, PlayerPrefs, Debug, GUI and Gizmos, kept plain.
// Not Unity: only the members that the game's scripts and the host's part use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static Vector3 Normalize(Vector3 value) => value.magnitude > 1e-5f ? value * (1 / value.magnitude) : zero;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 v3Gap = target - current;
			return v3Gap.magnitude <= maxDistanceDelta ? target : current + Normalize(v3Gap) * maxDistanceDelta;
		}

	}

	/// <summary>Rotations in Unity's order (z, then x, then y), held as System.Numerics' quaternion.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		const float fToRad = MathF.PI / 180;
		Quaternion(System.Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal System.Numerics.Quaternion numerics => new System.Numerics.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * fToRad, x * fToRad, z * fToRad));
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion(System.Numerics.Quaternion.Lerp(a.numerics, b.numerics, Mathf.Clamp01(t)));

		public Vector3 eulerAngles
		{
			get
			{
				float fX = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float fY = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float fZ = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(mDegrees(fX), mDegrees(fY), mDegrees(fZ));
			}
		}

		static float mDegrees(float fRadians)
		{
			float fDegrees = (fRadians / fToRad) % 360;
			return fDegrees < 0 ? fDegrees + 360 : fDegrees;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
	}

	public static class Mathf
	{
		internal static float Clamp01(float value) => Math.Clamp(value, 0, 1);
		public static float Abs(float f) => Math.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so each run draws the same numbers; Unity seeds its generator differently
		/// on each start.
		/// </summary>
		internal static System.Random rng = new System.Random(1);
		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) => min + (max - min) * rng.Next(0, (1 << 24) + 1) / (1 << 24);
		/// <summary>The top excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}

	public static class Time
	{
		internal static double dTime;
		public static float deltaTime { get; internal set; }
		public static float time => (float)dTime;
	}

	public static class Input
	{
		internal static bool bHeld, bDown;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		/// <summary>
		/// Only button 0 can ever be down here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && bHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && bDown;
	}

	public static class Screen
	{
		/// <summary>
		/// Settable here; Unity's Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	/// <summary>Kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> dValues = new Dictionary<string, int>();
		public static int GetInt(string key) => dValues.TryGetValue(key, out int i) ? i : 0;
		public static void SetInt(string key, int value) => dValues[key] = value;
		public static void DeleteAll() => dValues.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	/// <summary>The renderer is not rebuilt: drawing draws nothing.</summary>
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
