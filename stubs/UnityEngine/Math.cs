// A plain stand-in for the Unity engine: the math types the game's scripts use, computed for real.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Num.Vector3 num => new Num.Vector3(x, y, z);
		internal static Vector3 Of(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => num.Length();
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => Of(a.num + b.num);
		public static Vector3 operator -(Vector3 a, Vector3 b) => Of(a.num - b.num);
		public static Vector3 operator -(Vector3 a) => Of(-a.num);
		public static Vector3 operator *(Vector3 a, float d) => Of(a.num * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Deg = MathF.PI / 180;
		internal Num.Quaternion num => new Num.Quaternion(x, y, z, w);
		static Quaternion Of(Num.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		public static Quaternion identity => Of(Num.Quaternion.Identity);
		public static Quaternion AngleAxis(float angle, Vector3 axis) => Of(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.num), angle * Deg));
		// Unity turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Of(Num.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
		public static Quaternion LookRotation(Vector3 forward) => Of(Num.Quaternion.CreateFromRotationMatrix(Num.Matrix4x4.CreateWorld(Num.Vector3.Zero, -forward.num, Num.Vector3.UnitY)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Of(Num.Quaternion.Slerp(a.num, b.num, Mathf.Clamp(t, 0, 1)));
		public static Quaternion FromToRotation(Vector3 from, Vector3 to) =>
			Of(Num.Quaternion.Normalize(new Num.Quaternion(Num.Vector3.Cross(from.num, to.num), Num.Vector3.Dot(from.num, to.num) + from.magnitude * to.magnitude)));
		public static Quaternion Inverse(Quaternion q) => Of(Num.Quaternion.Inverse(q.num));
		public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.num * b.num);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.Of(Num.Vector3.Transform(v.num, q.num));
		public Vector3 eulerAngles
		{
			get
			{
				float pitch = MathF.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
				float yaw = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float roll = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3((pitch / Deg + 360) % 360, (yaw / Deg + 360) % 360, (roll / Deg + 360) % 360);
			}
		}
	}

	public struct Matrix4x4
	{
		Num.Matrix4x4 m;
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4
		{
			m = Num.Matrix4x4.CreateScale(scale.num) * Num.Matrix4x4.CreateFromQuaternion(rotation.num) * Num.Matrix4x4.CreateTranslation(position.num)
		};
		public Matrix4x4 inverse { get { Num.Matrix4x4.Invert(m, out var i); return new Matrix4x4 { m = i }; } }
		public Vector3 MultiplyVector(Vector3 v) => Vector3.Of(Num.Vector3.TransformNormal(v.num, m));
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// Never returns max here, because NextDouble stays below 1, while Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
	}
}
