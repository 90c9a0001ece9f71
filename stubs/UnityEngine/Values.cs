// Stand-in for the Unity engine, not Unity itself: the value types, WaitForSeconds and Random, with
// only the members that src/ calls and those the host and tests need (marked *host*).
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

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	// Kept as Euler angles, each in 0 to 360. AngleAxis is exact for the x, y and z axes, the only
	// ones src/ turns about.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; }

		internal Quaternion(Vector3 euler)
		{
			eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(new Vector3(axis.x * angle, axis.y * angle, axis.z * angle));
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? (angle + 360f) % 360f : angle;
		}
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
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Random
	{
		static System.Random draw = new System.Random();

		// *host and tests*
		public static void InitState(int seed)
		{
			draw = new System.Random(seed);
		}

		// max is left out.
		public static int Range(int min, int max)
		{
			return draw.Next(min, max);
		}

		// max is kept in.
		public static float Range(float min, float max)
		{
			return min + (float)draw.NextDouble() * (max - min);
		}
	}
}
