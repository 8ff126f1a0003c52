/*
 * Steps through the 4x4 ordered-dither matrix, keeping both coordinates in the range 0 to 3.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	/// <summary>
	/// 4x4 の組織的ディザ (Bayer 行列) の位置です。DitherValue は 0～15。
	/// </summary>
	internal struct QDitherOperator
	{
		private static readonly int[] Matrix = { 0, 8, 2, 10, 12, 4, 14, 6, 3, 11, 1, 9, 15, 7, 13, 5 };

		private int x;
		private int y;

		internal QDitherOperator(int x, int y)
		{
			// Masking with 3 wraps any coordinate, negatives too: (5, -1) becomes (1, 3), which
			// gives Matrix[13] = 7.
			this.x = x & 3;
			this.y = y & 3;
		}

		internal int DitherValue { get { return Matrix[y * 4 + x]; } }

		internal void MoveX(int dx)
		{
			x = (x + dx) & 3;
		}

		internal void MoveY(int dy)
		{
			y = (y + dy) & 3;
		}
	}
}
