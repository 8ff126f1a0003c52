/*
 * Reads and writes a chunk header: a 2-byte tag, then a 4-byte length, 6 bytes in all.
 */
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// チャンクの枠。タグ (WORD) と続くデータのバイト数 (DWORD) の 6 バイトです。
	/// </summary>
	internal class QChunk : IQSerializable
	{
		internal QTag Tag { get; set; }
		internal int Length { get; set; }

		public int SerializeSize { get { return 6; } }

		public void Load(IQBitReader reader)
		{
			Tag = (QTag)reader.ReadWord();
			// The length is stored as an unsigned DWORD but kept here as an int.
			Length = (int)reader.ReadDword();
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteWord((ushort)Tag);
			writer.WriteDword((uint)Length);
		}
	}
}
