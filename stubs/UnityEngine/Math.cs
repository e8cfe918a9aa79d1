// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random):
// only the members that the scripts and the host call. Not Unity; System.Numerics does the rotations.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);

		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		internal N.Vector3 Numerics => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public float sqrMagnitude => x * x + y * y + z * z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static Vector3 Cross(Vector3 a, Vector3 b) => From(N.Vector3.Cross(a.Numerics, b.Numerics));

		/// <summary>The angle between two directions in degrees, 0 to 180.</summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			float lengths = MathF.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			if (lengths < 1e-15f)
				return 0;
			return MathF.Acos(Math.Clamp(N.Vector3.Dot(from.Numerics, to.Numerics) / lengths, -1, 1)) * Mathf.Rad2Deg;
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		internal N.Quaternion Numerics => new N.Quaternion(x, y, z, w);
		internal static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		internal Quaternion Normalized => From(N.Quaternion.Normalize(Numerics));

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Numerics * b.Numerics);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.Numerics, q.Numerics));

		public static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(q.Numerics));

		/// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler(Vector3 e) =>
			From(N.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));

		public static Quaternion AngleAxis(float degrees, Vector3 axis) =>
			From(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), degrees * Mathf.Deg2Rad));

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 axis = Vector3.Cross(from, to);
			if (axis.sqrMagnitude < 1e-12f)
				axis = Vector3.Cross(from, Mathf.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.forward);
			return AngleAxis(Vector3.Angle(from, to), axis);
		}

		/// <summary>The rotation whose forward is the given direction and whose up leans to world up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.sqrMagnitude < 1e-12f)
				return identity;
			N.Vector3 f = N.Vector3.Normalize(forward.Numerics);
			N.Vector3 right = N.Vector3.Cross(N.Vector3.UnitY, f);
			right = right.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(right);
			N.Vector3 up = N.Vector3.Cross(f, right);
			var basis = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return From(N.Quaternion.CreateFromRotationMatrix(basis));
		}

		/// <summary>Degrees from 0 to 360, in the order that Euler applies them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = Normalized;
				float m12 = 2 * (q.y * q.z - q.w * q.x);
				float ex = MathF.Asin(Math.Clamp(-m12, -1, 1));
				float ey = MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
				float ez = MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set => this = Euler(value);
		}

		static float Degrees(float radians)
		{
			float d = radians * Mathf.Rad2Deg % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1, 0, 0, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;

		public override string ToString() => $"({x:F0}, {y:F0}, {width:F0}, {height:F0})";
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		internal const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);

		/// <summary>Eases current toward target like a critically damped spring that settles in about smoothTime.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, the result is not clamped when it passes the target, and
			// there is no maxSpeed limit; the step is always Time.deltaTime.
			float dt = Time.deltaTime;
			if (dt <= 0)
				return current;
			float omega = 2 / Math.Max(0.0001f, smoothTime);
			float k = omega * dt;
			float decay = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}

		/// <summary>SmoothDamp along the shorter way round to the target angle, in degrees.</summary>
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float delta = ((target - current) % 360 + 540) % 360 - 180;
			return SmoothDamp(current, current + delta, ref currentVelocity, smoothTime);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>Leaves max out.</summary>
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

		/// <summary>Takes max in.</summary>
		public static float Range(float min, float max) => min + generator.Next((1 << 24) + 1) / (float)(1 << 24) * (max - min);

		public static float RandomRange(float min, float max) => Range(min, max);
	}
}
