/*
 * Reads and writes the format's version number as a single 2-byte word, for example 200 for
 * VersionNo200.
 */
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// 形式のバージョン番号 (WORD) です。
	/// </summary>
	internal class QVersionInfo : IQSerializable
	{
		internal const int VersionNo200 = 200;

		internal int VersionNo { get; set; }

		public int SerializeSize { get { return 2; } }

		public void Load(IQBitReader reader)
		{
			VersionNo = reader.ReadWord();
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteWord((ushort)VersionNo);
		}
	}
}
