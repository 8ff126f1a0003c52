using System;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
	/// <summary>
	/// 4×4 のアフィン変換行列。点は行ベクトルとして左から掛ける (v' = v × M) ので、
	/// a × b は a の変換をしてから b の変換をする。
	/// </summary>
	internal class Matrix3D
	{
		internal readonly float[,] M = new float[4, 4];

		/// <summary>単位行列を作る。</summary>
		internal Matrix3D()
		{
			for (int i = 0; i < 4; i++)
				M[i, i] = 1;
		}

		internal Matrix3D(Matrix3D m)
		{
			Array.Copy(m.M, this.M, 16);
		}

		public static Matrix3D operator *(Matrix3D a, Matrix3D b)
		{
			var ret = new Matrix3D();
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					float sum = 0;
					for (int k = 0; k < 4; k++)
						sum += a.M[i, k] * b.M[k, j];
					ret.M[i, j] = sum;
				}
			}
			return ret;
		}

		/// <summary>
		/// 点を変換する。
		/// </summary>
		internal Vector3D Transform(Vector3D v)
		{
			return new Vector3D(
				v.X * M[0, 0] + v.Y * M[1, 0] + v.Z * M[2, 0] + M[3, 0],
				v.X * M[0, 1] + v.Y * M[1, 1] + v.Z * M[2, 1] + M[3, 1],
				v.X * M[0, 2] + v.Y * M[1, 2] + v.Z * M[2, 2] + M[3, 2]);
		}

		/// <summary>
		/// 向き (法線など) を変換する。平行移動は掛けない。
		/// </summary>
		internal Vector3D TransformVector(Vector3D v)
		{
			return new Vector3D(
				v.X * M[0, 0] + v.Y * M[1, 0] + v.Z * M[2, 0],
				v.X * M[0, 1] + v.Y * M[1, 1] + v.Z * M[2, 1],
				v.X * M[0, 2] + v.Y * M[1, 2] + v.Z * M[2, 2]);
		}

		/// <summary>X 軸のまわりに rad ラジアン回す (Y を Z の方へ)。</summary>
		internal static Matrix3D CreateXRotateMatrix(float rad)
		{
			var m = new Matrix3D();
			float c = (float)Math.Cos(rad), s = (float)Math.Sin(rad);
			m.M[1, 1] = c; m.M[1, 2] = s;
			m.M[2, 1] = -s; m.M[2, 2] = c;
			return m;
		}

		/// <summary>Y 軸のまわりに rad ラジアン回す (Z を X の方へ)。</summary>
		internal static Matrix3D CreateYRotateMatrix(float rad)
		{
			var m = new Matrix3D();
			float c = (float)Math.Cos(rad), s = (float)Math.Sin(rad);
			m.M[0, 0] = c; m.M[0, 2] = -s;
			m.M[2, 0] = s; m.M[2, 2] = c;
			return m;
		}

		/// <summary>Z 軸のまわりに rad ラジアン回す (X を Y の方へ。画面では時計回り)。</summary>
		internal static Matrix3D CreateZRotateMatrix(float rad)
		{
			var m = new Matrix3D();
			float c = (float)Math.Cos(rad), s = (float)Math.Sin(rad);
			m.M[0, 0] = c; m.M[0, 1] = s;
			m.M[1, 0] = -s; m.M[1, 1] = c;
			return m;
		}

		internal static Matrix3D CreateTranslateMatrix(float x, float y, float z)
		{
			var m = new Matrix3D();
			m.M[3, 0] = x;
			m.M[3, 1] = y;
			m.M[3, 2] = z;
			return m;
		}
	}
}
