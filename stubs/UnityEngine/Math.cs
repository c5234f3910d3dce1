// Stand-in for the Unity engine: its math types, with only the members that src/ and the host
// call. The math is real.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 up => new Vector2(0, 1);
	public float magnitude => (float)Math.Sqrt(x * x + y * y);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	/// <summary>The unsigned angle between the two, in degrees from 0 to 180.</summary>
	public static float Angle(Vector2 from, Vector2 to) {
		float lengths = from.magnitude * to.magnitude;
		return lengths == 0 ? 0 : (float)(Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
	}
	public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0, 1, 0);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
	public static Quaternion Euler(float x, float y, float z) => About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);
	static Quaternion About(float ax, float ay, float az, float degrees) {
		float s = (float)Math.Sin(degrees * Math.PI / 360);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360));
	}
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = Cross(u, v) * 2;
		return v + t * q.w + Cross(u, t);
	}
	static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public Vector2 center => new Vector2(x + width / 2, y + height / 2);
	public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red => new Color(1, 0, 0, 1);
	public static Color white => new Color(1, 1, 1, 1);
	public static Color black => new Color(0, 0, 0, 1);
	public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
	public static Color green => new Color(0, 1, 0, 1);
}

/// <summary>Only the part that moves the flat GUI plane: rows 0 and 1, columns 0, 1 and 3.</summary>
public struct Matrix4x4 {
	public float m00, m01, m03, m10, m11, m13;
	public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };
	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4 {
		m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
		m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
}

public static class Mathf {
	public static float Abs(float f) => Math.Abs(f);
	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	/// <summary>
	/// Unity scales its tolerance with the larger of the two magnitudes. This stub compares against
	/// a fixed 1e-6, so large values that Unity calls equal can differ here.
	/// </summary>
	public static bool Approximately(float a, float b) => Math.Abs(a - b) < 1e-6f;
	public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Random {
	static readonly System.Random source = new System.Random();
	/// <summary>
	/// Unity's value can be 1.0 too, while NextDouble stays below 1, so this stub never returns 1.
	/// </summary>
	public static float value => (float)source.NextDouble();
	/// <summary>A whole number from min up to, but not including, max.</summary>
	public static int Range(int min, int max) => source.Next(min, max);
}
}
