/*
 * Stores an RGB color; the constructor keeps only the low 8 bits of each int, so 256 becomes 0.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Image
{
	/// <summary>
	/// RGB の色を表します。
	/// </summary>
	public struct QColor
	{
		internal byte R { get; }
		internal byte G { get; }
		internal byte B { get; }

		internal QColor(int r, int g, int b)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
		}
	}
}
