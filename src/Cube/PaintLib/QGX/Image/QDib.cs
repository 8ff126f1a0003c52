/*
 * Holds 1-, 8- or 24-bit pixels in one byte array, with each row padded to a multiple of 4 bytes,
 * and locates and fills pixels in that array.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
	/// <summary>
	/// 1, 8, 24 ビットのデジタルイメージです。行は上から下へ並び、各行は 4 バイト境界に揃えます。
	/// 24 ビットは B, G, R の順、1 ビットは最上位ビットが左端の画素です。
	/// </summary>
	public class QDib
	{
		internal int BitCount { get; private set; }
		internal int Width { get; private set; }
		internal int Height { get; private set; }
		internal QSize Size { get { return new QSize(Width, Height); } }
		/// <summary>
		/// For example, 10 pixels at 24 bits make 30 bytes of data, rounded up to a stride of 32;
		/// at 1 bit the stride is 4.
		/// </summary>
		internal int Stride { get { return (Width * BitCount + 31) / 32 * 4; } }
		internal byte[] Bits { get; private set; }

		internal QDib(int bitCount, int width, int height)
		{
			BitCount = bitCount;
			Width = width;
			Height = height;
			Bits = new byte[Stride * height];
		}

		/// <summary>画素 (x, y) のバイト位置</summary>
		internal int GetBitsOffset(int x, int y)
		{
			// For 1-bit images this is the byte holding pixel x; FillPixel then picks the bit with
			// 0x80 >> (x & 7).
			return y * Stride + x * BitCount / 8;
		}

		/// <summary>矩形を塗りつぶします。値は 1 ビットなら 0/1、8 ビットならパレット番号、24 ビットなら 0x00RRGGBB</summary>
		internal void FillPixel(int x, int y, int width, int height, uint value)
		{
			for (int py = y; py < y + height; py++)
			{
				for (int px = x; px < x + width; px++)
				{
					int ofs = GetBitsOffset(px, py);
					switch (BitCount)
					{
						case 1:
							int mask = 0x80 >> (px & 7);
							Bits[ofs] = (byte)(((value & 1) != 0) ? (Bits[ofs] | mask) : (Bits[ofs] & ~mask));
							break;
						case 8:
							Bits[ofs] = (byte)value;
							break;
						default:
							// Bit counts other than 1 and 8 are written as 3 bytes, low byte
							// first, so 0x00RRGGBB lands as B, G, R.
							Bits[ofs] = (byte)value;
							Bits[ofs + 1] = (byte)(value >> 8);
							Bits[ofs + 2] = (byte)(value >> 16);
							break;
					}
				}
			}
		}

		/// <summary>画素バッファを解放します</summary>
		internal void Dispose()
		{
			Bits = null;
		}
	}
}
