// A plain stand-in for the Unity engine's vectors and rotations, not the engine: only the members
// this project calls, with real maths. Angles are in degrees; Euler turns about Z, then X, then Y.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		private const float Rad = MathF.PI / 360;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			float cx = MathF.Cos (x * Rad), sx = MathF.Sin (x * Rad), cy = MathF.Cos (y * Rad);
			float sy = MathF.Sin (y * Rad), cz = MathF.Cos (z * Rad), sz = MathF.Sin (z * Rad);
			return new Quaternion (cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
				cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}

		// From a toward b by the fraction t, clamped to 0..1, the short way.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0 ? -1 : 1;
			float theta = MathF.Acos (Math.Min (dot * sign, 1f));
			float wa = 1 - t, wb = t * sign;
			if (theta > 1e-4f) {
				wa = MathF.Sin ((1 - t) * theta) / MathF.Sin (theta);
				wb = MathF.Sin (t * theta) / MathF.Sin (theta) * sign;
			}
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		// Each 0..360.
		public Vector3 eulerAngles {
			get {
				float ex = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1f, 1f));
				float ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		private static float Degrees (float radians)
		{
			return (radians / Rad / 2 + 360) % 360;
		}
	}
}
