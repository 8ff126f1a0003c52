/*
 * Integer rectangle with an intersection operator that clamps width and height at zero, which
 * callers test through Empty.
 */
using System;

namespace TelbeRo.Cube.PaintLib.QGX.Dimension
{
	/// <summary>
	/// 矩形を表します。
	/// </summary>
	public struct QRect
	{
		internal int X { get; }
		internal int Y { get; }
		internal int Width { get; }
		internal int Height { get; }

		internal QRect(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		internal QRect(QPoint point, QSize size)
			: this(point.X, point.Y, size.Width, size.Height)
		{
		}

		internal QPoint Point { get { return new QPoint(X, Y); } }
		internal QSize Size { get { return new QSize(Width, Height); } }
		internal bool Empty { get { return Width <= 0 || Height <= 0; } }

		/// <summary>共通部分。重ならないときは幅か高さが 0 になります</summary>
		public static QRect operator &(QRect a, QRect b)
		{
			int left = Math.Max(a.X, b.X);
			int top = Math.Max(a.Y, b.Y);
			int right = Math.Min(a.X + a.Width, b.X + b.Width);
			int bottom = Math.Min(a.Y + a.Height, b.Y + b.Height);
			// For example, (0,0,10,10) & (5,5,10,10) gives (5,5,5,5). By contrast, (0,0,10,10) &
			// (20,0,5,5) has left 20 and right 10, so its width is 0.
			return new QRect(left, top, Math.Max(right - left, 0), Math.Max(bottom - top, 0));
		}
	}
}
