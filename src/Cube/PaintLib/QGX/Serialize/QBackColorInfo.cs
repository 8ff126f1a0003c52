/*
 * Reads and writes one back color per layer: a palette index byte for 8 bits or less, or three
 * bytes, low byte first, for deeper images.
 */
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// レイヤーごとの背景色。8 ビットならパレット番号 1 バイト、24 ビットなら B, G, R の 3 バイトです。
	/// </summary>
	internal class QBackColorInfo : IQSerializable
	{
		private int bitCount;

		internal uint[] BackColors { get; private set; }

		/// <summary>
		/// For example, three 24-bit layers take 9 bytes.
		/// </summary>
		public int SerializeSize { get { return BackColors.Length * ((bitCount <= 8) ? 1 : 3); } }

		internal QBackColorInfo(int layerCount, int bitCount)
		{
			BackColors = new uint[layerCount];
			this.bitCount = bitCount;
		}

		public void Load(IQBitReader reader)
		{
			for (int i = 0; i < BackColors.Length; i++)
			{
				// C# evaluates operands left to right, so the first byte read becomes bits 0-7
				// (blue), the second green and the third red.
				if (bitCount <= 8)
					BackColors[i] = reader.ReadByte();
				else
					BackColors[i] = (uint)(reader.ReadByte() | reader.ReadByte() << 8 | reader.ReadByte() << 16);
			}
		}

		public void Store(IQBitWriter writer)
		{
			for (int i = 0; i < BackColors.Length; i++)
			{
				writer.WriteByte((byte)BackColors[i]);
				if (bitCount > 8)
				{
					writer.WriteByte((byte)(BackColors[i] >> 8));
					writer.WriteByte((byte)(BackColors[i] >> 16));
				}
			}
		}
	}
}
