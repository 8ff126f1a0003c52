/*
 * Reads and writes a paper kind and a free paper size, in 0.1 mm units, as three 16-bit words.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// 定形外の用紙。用紙種類 (WORD) と自由用紙サイズ (0.1mm 単位の WORD x2)。
	/// </summary>
	internal class QExPaperInfo : IQSerializable
	{
		internal QPaperKind PaperKind { get; set; }
		internal QSize FreePaperSize { get; set; }

		public int SerializeSize { get { return 6; } }

		public void Load(IQBitReader reader)
		{
			PaperKind = (QPaperKind)reader.ReadWord();
			FreePaperSize = new QSize(reader.ReadWord(), reader.ReadWord());
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteWord((ushort)PaperKind);
			writer.WriteWord((ushort)FreePaperSize.Width);
			// Sizes must fit in 16 bits, up to 65535 tenths of a millimeter, because only the low
			// word is written.
			writer.WriteWord((ushort)FreePaperSize.Height);
		}
	}
}
