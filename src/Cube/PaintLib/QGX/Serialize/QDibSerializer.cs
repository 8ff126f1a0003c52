/*
 * Moves DIB pixels to and from a stream row by row, without the 4-byte row padding. It works
 * either at the DIB's own bit depth or, for a 24-bit DIB, as 12-bit color that keeps the top 4
 * bits of each component. Any other pairing of stored and DIB bit counts returns false.
 */
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// DIB の画素を、上の行から順に各行をバイト境界まで詰めて (4 バイト境界の余白なしで) 読み書きします。
	/// 12 ビットは 24 ビットの各成分の上位 4 ビットを B, G, R の順に、1 バイトに下位ニブルから 2 つずつ詰めます。
	/// </summary>
	internal static class QDibSerializer
	{
		/// <summary>dataBits が 0 なら DIB のビット数で数えます</summary>
		internal static int CalcTotalDataCount(QDib dib, int dataBits = 0)
		{
			if (dataBits <= 0)
				dataBits = dib.BitCount;
			// For example, width 10 at 12 bits gives (120 + 7) / 8 = 15 bytes per row.
			return (dib.Width * dataBits + 7) / 8 * dib.Height;
		}

		internal static bool LoadBits(QDib dib, IQBitReader reader, int bitCount)
		{
			int lineBytes = (dib.Width * bitCount + 7) / 8;
			if (bitCount == dib.BitCount)
			{
				for (int y = 0; y < dib.Height; y++)
					reader.ReadBytes(dib.Bits, dib.GetBitsOffset(0, y), lineBytes, true);
				return true;
			}
			if (bitCount != 12 || dib.BitCount != 24)
				return false;

			byte[] line = new byte[lineBytes];
			for (int y = 0; y < dib.Height; y++)
			{
				reader.ReadBytes(line, true);
				int ofs = dib.GetBitsOffset(0, y);
				// Component i sits in the low nibble of byte i / 2 when i is even, and in the high
				// nibble when i is odd. Multiplying by 0x11 spreads a nibble over the whole byte,
				// so 0xA becomes 0xAA.
				for (int i = 0; i < dib.Width * 3; i++)
					dib.Bits[ofs + i] = (byte)(((line[i / 2] >> ((i & 1) * 4)) & 0x0f) * 0x11);
			}
			return true;
		}

		internal static bool StoreBits(QDib dib, IQBitWriter writer, int bitCount)
		{
			int lineBytes = (dib.Width * bitCount + 7) / 8;
			if (bitCount == dib.BitCount)
			{
				for (int y = 0; y < dib.Height; y++)
					writer.WriteBytes(dib.Bits, dib.GetBitsOffset(0, y), lineBytes);
				return true;
			}
			if (bitCount != 12 || dib.BitCount != 24)
				return false;

			for (int y = 0; y < dib.Height; y++)
			{
				// The line is allocated for each row because bits are ORed into it. A one-pixel
				// row becomes B | G << 4, then R in the low nibble of a second byte.
				byte[] line = new byte[lineBytes];
				int ofs = dib.GetBitsOffset(0, y);
				for (int i = 0; i < dib.Width * 3; i++)
					line[i / 2] |= (byte)((dib.Bits[ofs + i] >> 4) << ((i & 1) * 4));
				writer.WriteBytes(line);
			}
			return true;
		}
	}
}
