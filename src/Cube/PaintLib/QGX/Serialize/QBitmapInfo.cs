/*
 * Reads and writes one image's header as six 16-bit words, 12 bytes in all.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// 1 枚の画像 (LayerInfo チャンク)。レイヤー番号 (符号付き WORD: -1 マスク, -2 アイコン, -3 マスク補助)、
	/// ビット数、幅、高さ、圧縮方式 (各 WORD)、データビット数 (符号付き WORD: -1 はハフマンツリー) です。
	/// </summary>
	internal class QBitmapInfo : IQSerializable
	{
		internal int LayerNo { get; set; }
		internal int BitCount { get; set; }
		internal QSize Size { get; set; }
		internal int Width { get { return Size.Width; } }
		internal int Height { get { return Size.Height; } }
		internal QCompressType CompressType { get; set; }
		internal int DataBits { get; set; }

		public int SerializeSize { get { return 12; } }

		public void Load(IQBitReader reader)
		{
			// The short casts restore negative layer numbers and data bit counts, so a stored
			// 0xFFFF reads back as -1.
			LayerNo = (short)reader.ReadWord();
			BitCount = reader.ReadWord();
			Size = new QSize(reader.ReadWord(), reader.ReadWord());
			CompressType = (QCompressType)reader.ReadWord();
			DataBits = (short)reader.ReadWord();
		}

		public void Store(IQBitWriter writer)
		{
			// Each value is cut to its low 16 bits, so widths, heights and counts must fit in one
			// WORD; -1 is written as 0xFFFF.
			writer.WriteWord((ushort)LayerNo);
			writer.WriteWord((ushort)BitCount);
			writer.WriteWord((ushort)Width);
			writer.WriteWord((ushort)Height);
			writer.WriteWord((ushort)CompressType);
			writer.WriteWord((ushort)DataBits);
		}
	}
}
