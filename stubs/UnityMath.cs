// Stand-in for the Unity engine's maths (namespace UnityEngine): vectors, rotations, colours,
// rectangles and random numbers, as far as src/ uses them. Rotations are worked by System.Numerics.
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
		}

		internal Numerics.Vector3 N { get { return new Numerics.Vector3(x, y, z); } }

		internal static Vector3 From(Numerics.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		Numerics.Quaternion N { get { return new Numerics.Quaternion(x, y, z, w); } }

		static Quaternion From(Numerics.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		// The plain formula v + 2w(q x v) + 2q x (q x v): the zero quaternion leaves v as it was.
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Numerics.Vector3 q = new Numerics.Vector3(rotation.x, rotation.y, rotation.z);
			Numerics.Vector3 turn = 2 * Numerics.Vector3.Cross(q, point.N);
			return Vector3.From(point.N + rotation.w * turn + Numerics.Vector3.Cross(q, turn));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(Numerics.Quaternion.Slerp(a.N, b.N, System.Math.Clamp(t, 0f, 1f)));
		}

		// The rotation that turns +z to forward and +y as near to upwards as it can.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Numerics.Vector3 z = Numerics.Vector3.Normalize(forward.N);
			Numerics.Vector3 x = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(upwards.N, z));
			Numerics.Vector3 y = Numerics.Vector3.Cross(z, x);
			return From(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	// Only built by the scripts: GUI.Button here does not lay buttons out.
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The max is excluded, as the engine's integer Range does.
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}
}
