// Stand-in for UnityEngine's math types (Mathf, Vector2, Vector3, Quaternion, Color, Rect, LayerMask, Random): real math as Unity defines it.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp (value, 0f, 1f); }
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }

		public static float MoveTowards (float current, float target, float maxDelta) {
			if (Math.Abs (target - current) <= maxDelta)
				return target;
			return current + (target - current >= 0f ? 1f : -1f) * maxDelta;
		}

		public static float LerpAngle (float a, float b, float t) {
			float delta = b - a;
			delta = Clamp (delta - (float)Math.Floor (delta / 360f) * 360f, 0f, 360f);
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp01 (t);
		}

		internal static string Format (float f, string format) {
			string s = f.ToString (format, CultureInfo.InvariantCulture);
			return s.StartsWith ("-") && s.Trim ('-', '0', '.') == "" ? s.Substring (1) : s;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
		public static Vector2 right { get { return new Vector2 (1f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y; } }

		public static float Angle (Vector2 from, Vector2 to) {
			float denominator = (float)Math.Sqrt (from.sqrMagnitude * to.sqrMagnitude);
			if (denominator < 1e-15f)
				return 0f;
			float dot = Mathf.Clamp ((from.x * to.x + from.y * to.y) / denominator, -1f, 1f);
			return (float)Math.Acos (dot) * Mathf.Rad2Deg;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-5f * 1e-5f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }

		public override bool Equals (object other) { return other is Vector2 && x == ((Vector2)other).x && y == ((Vector2)other).y; }
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0f; }

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 left { get { return new Vector3 (-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3 (1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3 (0f, 0f, -1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public Vector3 normalized {
			get {
				float mag = magnitude;
				return mag > 1e-5f ? this / mag : zero;
			}
		}

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }

		public static float Angle (Vector3 from, Vector3 to) {
			float denominator = (float)Math.Sqrt (from.sqrMagnitude * to.sqrMagnitude);
			if (denominator < 1e-15f)
				return 0f;
			float dot = Mathf.Clamp (Dot (from, to) / denominator, -1f, 1f);
			return (float)Math.Acos (dot) * Mathf.Rad2Deg;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 to = target - current;
			float sqdist = to.sqrMagnitude;
			if (sqdist == 0f || (maxDistanceDelta >= 0f && sqdist <= maxDistanceDelta * maxDistanceDelta))
				return target;
			return current + to / (float)Math.Sqrt (sqdist) * maxDistanceDelta;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-5f * 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) {
			if (!(other is Vector3))
				return false;
			Vector3 v = (Vector3)other;
			return x == v.x && y == v.y && z == v.z;
		}
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2); }
		public override string ToString () { return "(" + Mathf.Format (x, "F1") + ", " + Mathf.Format (y, "F1") + ", " + Mathf.Format (z, "F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Normalize (Quaternion q) {
			float mag = (float)Math.Sqrt (Dot (q, q));
			return mag < float.Epsilon ? identity : new Quaternion (q.x / mag, q.y / mag, q.z / mag, q.w / mag);
		}

		public static Quaternion Euler (float x, float y, float z) {
			double hx = x * Math.PI / 360.0, hy = y * Math.PI / 360.0, hz = z * Math.PI / 360.0;
			double sx = Math.Sin (hx), cx = Math.Cos (hx), sy = Math.Sin (hy), cy = Math.Cos (hy), sz = Math.Sin (hz), cz = Math.Cos (hz);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles {
			get {
				Quaternion q = Normalize (this);
				double m00 = 1 - 2.0 * (q.y * q.y + q.z * q.z), m10 = 2.0 * (q.x * q.y + q.w * q.z), m11 = 1 - 2.0 * (q.x * q.x + q.z * q.z);
				double m12 = 2.0 * (q.y * q.z - q.w * q.x), m02 = 2.0 * (q.x * q.z + q.w * q.y), m20 = 2.0 * (q.x * q.z - q.w * q.y);
				double m22 = 1 - 2.0 * (q.x * q.x + q.y * q.y);
				double cosX = Math.Sqrt (m10 * m10 + m11 * m11);
				double ex = Math.Atan2 (-m12, cosX), ey, ez;
				if (cosX > 1e-6) {
					ey = Math.Atan2 (m02, m22);
					ez = Math.Atan2 (m10, m11);
				} else {
					ey = Math.Atan2 (-m20, m00);
					ez = 0;
				}
				return new Vector3 (MakePositive (ex), MakePositive (ey), MakePositive (ez));
			}
			set { this = Euler (value); }
		}

		static float MakePositive (double radians) {
			float deg = (float)(radians * 180.0 / Math.PI) + 0f;
			if (deg < -0.0001f * Mathf.Rad2Deg)
				deg += 360f;
			else if (deg > 360f - 0.0001f * Mathf.Rad2Deg)
				deg -= 360f;
			return deg;
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float mag = axis.magnitude;
			if (mag < 1e-6f)
				return identity;
			double half = angle * Math.PI / 360.0;
			float s = (float)(Math.Sin (half) / mag);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			float mag = forward.magnitude;
			// A zero forward vector returns identity with no message here, whereas Unity also logs
			// that the look rotation viewing vector is zero.
			if (mag < 1e-5f)
				return identity;
			Vector3 vz = forward / mag;
			Vector3 vx = Vector3.Cross (upwards, vz);
			float xmag = vx.magnitude;
			if (xmag < 1e-5f)
				return FromTo (Vector3.forward, vz);
			vx = vx / xmag;
			Vector3 vy = Vector3.Cross (vz, vx);
			float m00 = vx.x, m10 = vx.y, m20 = vx.z, m01 = vy.x, m11 = vy.y, m21 = vy.z, m02 = vz.x, m12 = vz.y, m22 = vz.z;
			float trace = m00 + m11 + m22, s;
			if (trace > 0f) {
				s = (float)Math.Sqrt (trace + 1f) * 2f;
				return new Quaternion ((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			}
			if (m00 > m11 && m00 > m22) {
				s = (float)Math.Sqrt (1f + m00 - m11 - m22) * 2f;
				return new Quaternion (0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			if (m11 > m22) {
				s = (float)Math.Sqrt (1f + m11 - m00 - m22) * 2f;
				return new Quaternion ((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			}
			s = (float)Math.Sqrt (1f + m22 - m00 - m11) * 2f;
			return new Quaternion ((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
		}

		static Quaternion FromTo (Vector3 from, Vector3 to) {
			Vector3 axis = Vector3.Cross (from, to);
			if (axis.magnitude < 1e-6f)
				return Vector3.Dot (from, to) > 0f ? identity : new Quaternion (0f, 1f, 0f, 0f);
			return AngleAxis (Vector3.Angle (from, to), axis);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = Dot (a, b);
			if (dot < 0f) {
				dot = -dot;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			float wa = 1f - t, wb = t;
			if (dot < 0.95f) {
				double angle = Math.Acos (dot), sin = Math.Sin (angle);
				wa = (float)(Math.Sin (angle * (1f - t)) / sin);
				wb = (float)(Math.Sin (angle * t) / sin);
			}
			return Normalize (new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}

		public static Quaternion operator * (Quaternion lhs, Quaternion rhs) {
			return new Quaternion (
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 p) {
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3 (
				(1f - (yy + zz)) * p.x + (xy - wz) * p.y + (xz + wy) * p.z,
				(xy + wz) * p.x + (1f - (xx + zz)) * p.y + (yz - wx) * p.z,
				(xz - wy) * p.x + (yz + wx) * p.y + (1f - (xx + yy)) * p.z);
		}

		public static bool operator == (Quaternion a, Quaternion b) { return Dot (a, b) > 1f - 1e-6f; }
		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals (object other) {
			if (!(other is Quaternion))
				return false;
			Quaternion q = (Quaternion)other;
			return x == q.x && y == q.y && z == q.z && w == q.w;
		}
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }
		public static Color blue { get { return new Color (0f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color (1f, 0.92156863f, 0.015686275f, 1f); } }
		public static Color cyan { get { return new Color (0f, 1f, 1f, 1f); } }

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static bool operator == (Color lhs, Color rhs) {
			float dr = lhs.r - rhs.r, dg = lhs.g - rhs.g, db = lhs.b - rhs.b, da = lhs.a - rhs.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-5f * 1e-5f;
		}
		public static bool operator != (Color lhs, Color rhs) { return !(lhs == rhs); }

		public override bool Equals (object other) {
			if (!(other is Color))
				return false;
			Color c = (Color)other;
			return r == c.r && g == c.g && b == c.b && a == c.a;
		}
		public override int GetHashCode () { return r.GetHashCode () ^ (g.GetHashCode () << 2) ^ (b.GetHashCode () >> 2) ^ (a.GetHashCode () >> 1); }
		public override string ToString () { return "RGBA(" + Mathf.Format (r, "F3") + ", " + Mathf.Format (g, "F3") + ", " + Mathf.Format (b, "F3") + ", " + Mathf.Format (a, "F3") + ")"; }
	}

	/// <summary>
	/// Only the four fields exist in this stub; Unity's Rect also has properties and methods such
	/// as center, xMin and Contains.
	/// </summary>
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	}

	public struct LayerMask
	{
		int mask;

		public int value { get { return mask; } set { mask = value; } }

		public static implicit operator int (LayerMask m) { return m.mask; }
		public static implicit operator LayerMask (int i) { LayerMask m; m.mask = i; return m; }

		/// <summary>
		/// Unity looks the name up in the project's layer settings, but this stub has a fixed table
		/// of built-in layer names, so any other name, including a layer the project defines, gives
		/// -1.
		/// </summary>
		public static int NameToLayer (string layerName) {
			switch (layerName) {
			case "Default": return 0;
			case "TransparentFX": return 1;
			case "Ignore Raycast": return 2;
			case "Water": return 4;
			case "UI": return 5;
			default: return -1;
			}
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();

		/// <summary>
		/// Reseeds a System.Random, so the same seed gives a different sequence of values here than
		/// in Unity, whose generator is not System.Random.
		/// </summary>
		public static void InitState (int seed) { rng = new System.Random (seed); }

		public static float value { get { return (float)(rng.Next (0, int.MaxValue) / (double)(int.MaxValue - 1)); } }

		public static float Range (float min, float max) { return min + (max - min) * value; }

		public static int Range (int min, int max) {
			if (min < max)
				return min + (int)(rng.NextInt64 ((long)max - min));
			if (min > max)
				return min - (int)(rng.NextInt64 ((long)min - max));
			return min;
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 p;
				do {
					p = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				} while (p.sqrMagnitude > 1f);
				return p;
			}
		}
	}
}
