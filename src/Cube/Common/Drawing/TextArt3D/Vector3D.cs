/*
 * Mutable 3D vector with the few operations the renderer needs: length, normalising in place, dot
 * and cross product, and subtraction. The fields are changed in place, so every holder of a shared
 * instance sees the change.
 */
using System;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
	/// <summary>
	/// 3 次元のベクトル (点)。X は右、Y は下、Z は奥に向かう。
	/// </summary>
	internal class Vector3D
	{
		internal float X;
		internal float Y;
		internal float Z;

		internal Vector3D() { }

		internal Vector3D(float x, float y, float z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		internal Vector3D(Vector3D v) : this(v.X, v.Y, v.Z) { }

		internal float Length
		{
			get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
		}

		/// <summary>
		/// 長さを 1 にする。長さ 0 のベクトルはそのまま。
		/// </summary>
		internal void ToUnitVector()
		{
			// Zero length is skipped to avoid dividing by zero.
			float length = this.Length;
			if (length > 0)
			{
				X /= length;
				Y /= length;
				Z /= length;
			}
		}

		/// <summary>内積</summary>
		internal float InnerProduct(Vector3D v)
		{
			return X * v.X + Y * v.Y + Z * v.Z;
		}

		/// <summary>外積 (this × v)。X × Y = Z。</summary>
		internal Vector3D OuterProduct(Vector3D v)
		{
			// Example: (1,0,0) × (0,1,0) = (0,0,1).
			return new Vector3D(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
		}

		public static Vector3D operator -(Vector3D a, Vector3D b)
		{
			return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}
	}
}
