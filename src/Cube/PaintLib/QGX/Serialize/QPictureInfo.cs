/*
 * Reads and writes a fixed block of sixteen 2-byte words describing a picture: its sizes, layer
 * counts, mask position, zoom, paper and print area, then one word of flags. Load and Store walk
 * the same fields in the same order, so the two must change together to keep the 32 bytes in step.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// 絵の基本情報。16 個の WORD (負になりうる値は符号付き) で、最後はフラグ
	/// (1: Through, 2: FileAutoType, 4: FileBitCount, 8: FileIcon) です。
	/// </summary>
	internal class QPictureInfo : IQSerializable
	{
		internal int BitCount { get; set; }
		internal QSize Size { get; set; }
		internal int Width { get { return Size.Width; } }
		internal int Height { get { return Size.Height; } }
		internal int LayerCount { get; set; }
		internal int TargetLayer { get; set; }
		/// <summary>マスクを持つレイヤー。-1 ならなし</summary>
		internal int MaskLayer { get; set; }
		internal QPoint MaskPos { get; set; }
		internal int ZoomX { get; set; }
		internal int ZoomY { get; set; }
		internal QPaperKind PaperKind { get; set; }
		internal QRect PrintArea { get; set; }
		internal bool Through { get; set; }
		internal bool FileAutoType { get; set; }
		internal bool FileBitCount { get; set; }
		internal bool FileIcon { get; set; }

		public int SerializeSize { get { return 32; } }

		public void Load(IQBitReader reader)
		{
			BitCount = reader.ReadWord();
			Size = new QSize(reader.ReadWord(), reader.ReadWord());
			LayerCount = reader.ReadWord();
			// Fields that may be negative pass through short: a stored 0xFFFF reads as 65535 and
			// becomes -1, while unsigned fields such as LayerCount keep the range 0 to 65535.
			TargetLayer = (short)reader.ReadWord();
			MaskLayer = (short)reader.ReadWord();
			MaskPos = new QPoint((short)reader.ReadWord(), (short)reader.ReadWord());
			ZoomX = reader.ReadWord();
			ZoomY = reader.ReadWord();
			PaperKind = (QPaperKind)reader.ReadWord();
			PrintArea = new QRect((short)reader.ReadWord(), (short)reader.ReadWord(), (short)reader.ReadWord(), (short)reader.ReadWord());
			// Only the low four bits are kept, so any other set bit is lost and Store writes it
			// back as 0.
			int flags = reader.ReadWord();
			Through = (flags & 1) != 0;
			FileAutoType = (flags & 2) != 0;
			FileBitCount = (flags & 4) != 0;
			FileIcon = (flags & 8) != 0;
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteWord((ushort)BitCount);
			writer.WriteWord((ushort)Width);
			writer.WriteWord((ushort)Height);
			writer.WriteWord((ushort)LayerCount);
			// Casting a negative value to ushort wraps it, so a MaskLayer of -1 is written as
			// 0xFFFF and Load turns it back into -1.
			writer.WriteWord((ushort)TargetLayer);
			writer.WriteWord((ushort)MaskLayer);
			writer.WriteWord((ushort)MaskPos.X);
			writer.WriteWord((ushort)MaskPos.Y);
			writer.WriteWord((ushort)ZoomX);
			writer.WriteWord((ushort)ZoomY);
			writer.WriteWord((ushort)PaperKind);
			writer.WriteWord((ushort)PrintArea.X);
			writer.WriteWord((ushort)PrintArea.Y);
			writer.WriteWord((ushort)PrintArea.Width);
			writer.WriteWord((ushort)PrintArea.Height);
			writer.WriteWord((ushort)((Through ? 1 : 0) | (FileAutoType ? 2 : 0) | (FileBitCount ? 4 : 0) | (FileIcon ? 8 : 0)));
		}
	}
}
