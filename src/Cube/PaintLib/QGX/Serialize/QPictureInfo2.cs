/*
 * Reads and writes the 16-byte block of extra picture data: the mask layer and rectangle as signed
 * words, a grid switch and the grid spacing. Store writes the fields back in the order that Load
 * reads them.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// 追加情報。マスクのレイヤー (符号付き WORD)、マスク矩形 (符号付き WORD x4)、グリッド表示 (WORD)、グリッド間隔 (WORD x2)。
	/// </summary>
	internal class QPictureInfo2 : IQSerializable
	{
		internal int MaskLayer { get; set; }
		internal QRect MaskRect { get; set; }
		internal bool EnableGrid { get; set; }
		internal QSize GridSize { get; set; }

		public int SerializeSize { get { return 16; } }

		public void Load(IQBitReader reader)
		{
			MaskLayer = (short)reader.ReadWord();
			MaskRect = new QRect((short)reader.ReadWord(), (short)reader.ReadWord(), (short)reader.ReadWord(), (short)reader.ReadWord());
			// Any nonzero word counts as on, and Store writes it back as 1.
			EnableGrid = reader.ReadWord() != 0;
			GridSize = new QSize(reader.ReadWord(), reader.ReadWord());
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteWord((ushort)MaskLayer);
			writer.WriteWord((ushort)MaskRect.X);
			writer.WriteWord((ushort)MaskRect.Y);
			writer.WriteWord((ushort)MaskRect.Width);
			writer.WriteWord((ushort)MaskRect.Height);
			writer.WriteWord((ushort)(EnableGrid ? 1 : 0));
			writer.WriteWord((ushort)GridSize.Width);
			writer.WriteWord((ushort)GridSize.Height);
		}
	}
}
