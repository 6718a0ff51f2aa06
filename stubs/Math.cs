// Stand-in for the Unity engine: vectors, rotations, rectangles, boxes and colours.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, unlike Unity, which throws
		/// IndexOutOfRangeException for an index outside 0-2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public void Normalize()
		{
			float m = (float)Math.Sqrt(x * x + y * y);
			if (m > 1e-5f) { x /= m; y /= m; } else { x = y = 0; }
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		internal Quaternion Normalized()
		{
			float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return m > 1e-6f ? new Quaternion(x / m, y / m, z / m, w / m) : identity;
		}

		/// <summary>Degrees; applied about z, then x, then y, as in Unity.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees360(ex), Degrees360(ey), Degrees360(ez));
			}
		}

		static float Degrees360(double radians)
		{
			float d = (float)(radians * Mathf.Rad2Deg) % 360;
			return d < 0 ? d + 360 : d;
		}

		/// <summary>Turns forward (+z) to the direction, with y up; a zero direction gives identity.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			// A zero direction returns identity silently in this stub; Unity also returns identity
			// but logs that the look rotation viewing vector is zero.
			if (f.magnitude == 0) return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f);
			r = r.magnitude < 1e-5f ? Vector3.right : r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			// The rotation matrix has the columns r, u, f.
			float trace = r.x + u.y + f.z, s;
			if (trace > 0)
			{
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			a = a.Normalized();
			b = b.Normalized();
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				double theta = Math.Acos(dot), sin = Math.Sin(theta);
				wa = (float)(Math.Sin(wa * theta) / sin);
				wb = (float)(Math.Sin(wb * theta) / sin);
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w).Normalized();
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public const float Deg2Rad = PI / 180f;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Max(float a, float b) { return Math.Max(a, b); }

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = (b - a) % 360;
			if (delta < 0) delta += 360;
			if (delta > 180) delta -= 360;
			return a + delta * Clamp(t, 0, 1);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	/// <summary>World-aligned box.</summary>
	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }

		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}

		/// <summary>Distance along the ray to where it enters the box; false when it misses or starts inside.</summary>
		internal bool Enter(Vector3 origin, Vector3 direction, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 low = min, high = max;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(direction[i]) < 1e-6f)
				{
					if (origin[i] < low[i] || origin[i] > high[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (low[i] - origin[i]) / direction[i], t2 = (high[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near >= 0 && near <= far;
		}
	}

	/// <summary>
	/// Empty in this stub and holds no values, unlike Unity's Matrix4x4, which carries sixteen
	/// floats.
	/// </summary>
	public struct Matrix4x4 { }
}
