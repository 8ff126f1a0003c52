/*
 * Run-length codes 1-bit image rows, padded to whole bytes, as pairs of a count and a byte value.
 * Both directions work on exactly DataLength bytes, which is (width + 7) / 8 per row times the
 * height.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Compress
{
	/// <summary>
	/// 1 ビット画像のデータ (行ごとにバイト境界まで詰めたもの) を、同じバイトの連続ごとに
	/// 長さ (1～maxRun) と値の 2 バイトにします。
	/// </summary>
	internal class QRunLengthCompressor
	{
		private QSize targetSize;
		private int maxRun;

		internal QRunLengthCompressor(QSize targetSize, int maxRun = 255)
		{
			this.targetSize = targetSize;
			this.maxRun = maxRun;
		}

		private int DataLength { get { return (targetSize.Width + 7) / 8 * targetSize.Height; } }

		internal bool Compress(IQBitWriter writer, IQBitReader reader)
		{
			byte[] src = new byte[DataLength];
			reader.ReadBytes(src, true);
			for (int i = 0; i < src.Length; )
			{
				int run = 1;
				// Runs stop at maxRun, so with the default of 255 a run of 300 equal bytes becomes
				// (255, v) then (45, v). The bytes 00 00 00 FF give (3, 00) (1, FF).
				while (run < maxRun && i + run < src.Length && src[i + run] == src[i])
					run++;
				writer.WriteByte((byte)run);
				writer.WriteByte(src[i]);
				i += run;
			}
			return true;
		}

		internal bool Decompress(IQBitWriter writer, IQBitReader reader)
		{
			for (int left = DataLength; left > 0; )
			{
				int run = reader.ReadByte();
				byte value = reader.ReadByte();
				for (int i = 0; i < run; i++)
					writer.WriteByte(value);
				left -= run;
			}
			return true;
		}
	}
}
