// Stand-in for Unity's math types (Vector3, Quaternion, Color, Rect, Bounds, LayerMask, Matrix4x4,
// Mathf, Random): the members the scripts use, written plainly. Angles are in degrees as in Unity.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float this[int i] {
			// Any index other than 0 or 1 reads or writes z. Unity throws for an index outside 0
			// to 2.
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			Vector3 a = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				double ax = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees (double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			double yaw = Math.Atan2(f.x, f.z), pitch = -Math.Asin(Math.Clamp(f.y, -1, 1));
			return Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		/// <summary>
		/// t is not clamped, so values outside 0 to 1 extrapolate. Unity's Color.Lerp clamps t.
		/// </summary>
		public static Color Lerp (Color from, Color to, float t) {
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds {
		Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			extents = size / 2;
		}

		public bool Contains (Vector3 point) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs(point[i] - center[i]) > extents[i])
					return false;
			return true;
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	/// <summary>
	/// Only the three scaled axes and the position are kept, with no fourth row and no matrix
	/// operations. Unity's holds sixteen floats.
	/// </summary>
	public struct Matrix4x4 {
		public Vector3 column0, column1, column2, column3;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 {
				column0 = rotation * Vector3.right * scale.x,
				column1 = rotation * Vector3.up * scale.y,
				column2 = rotation * Vector3.forward * scale.z,
				column3 = position
			};
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		public static float Sqrt (float f) { return (float)Math.Sqrt(f); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }

		// Critically damped: the exact solution of x'' = -w^2 x - 2w x' over one frame, w = 2 / smoothTime.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			// Unlike Unity, smoothTime has no lower bound, so zero gives NaN, and nothing stops
			// the value from passing the target.
			double w = 2 / smoothTime, t = Time.deltaTime, c = current - target, k = currentVelocity + w * c, e = Math.Exp(-w * t);
			currentVelocity = (float)((currentVelocity - w * k * t) * e);
			return (float)(target + (c + k * t) * e);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float Range (float min, float max) {
			// Unity's float Range can return max; here it never does.
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
