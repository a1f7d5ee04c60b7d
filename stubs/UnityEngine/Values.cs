// Stands in for the Unity engine: the value types, maths and settings that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws for an index
		/// outside 0 to 2. The indexer also cannot be set.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
		public static implicit operator int(LayerMask mask) => mask.value;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Cos(float f) => MathF.Cos(f);
		public static int Abs(int value) => Math.Abs(value);
		public static float Abs(float value) => Math.Abs(value);
	}

	public static class Time
	{
		// the host's frame loop advances time by deltaTime each frame
		public static float time;
		/// <summary>
		/// This is a fixed step here, unlike Unity, where deltaTime is measured for each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// max excluded, as Unity's integer Range
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		// set by the host: the fingers on the screen this frame
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
	}
}
