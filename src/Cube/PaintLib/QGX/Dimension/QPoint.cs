/*
 * Integer point whose negation turns a destination offset into the source-space origin that the
 * blenders use for clipping.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Dimension
{
	/// <summary>
	/// 座標を表します。
	/// </summary>
	public struct QPoint
	{
		internal int X { get; }
		internal int Y { get; }

		internal QPoint(int x, int y)
		{
			X = x;
			Y = y;
		}

		// 符号反転演算子
		public static QPoint operator -(QPoint pt)
		{
			return new QPoint(-pt.X, -pt.Y);
		}
	}
}
