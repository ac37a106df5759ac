// Stands in for the Unity engine (not rebuilt): the vector, colour and random arithmetic that the scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => (float)System.Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
	}

	public struct Quaternion
	{
		/// <summary>
		/// An all-zero value here, unlike Unity's identity (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
		/// includes both ends.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1, 1), Range(-1, 1), Range(-1, 1));
				while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}
}
