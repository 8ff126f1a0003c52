/*
 * Reads, checks and writes the file header: a 4-byte signature followed by a 64-byte title field.
 */
using System.Linq;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Serialize
{
	/// <summary>
	/// ファイルの先頭。識別子 "QGX" 0x1A の 4 バイトと、0 で埋めた 64 バイトの題名 (CP932) です。
	/// </summary>
	internal class QHeader : IQSerializable
	{
		internal const int TitleSize = 64;
		private static readonly byte[] Signature = { (byte)'Q', (byte)'G', (byte)'X', 0x1a };

		private byte[] signature = new byte[4];
		private string title = "";

		public int SerializeSize { get { return signature.Length + TitleSize; } }

		internal string TitleStr { set { title = value; } }
		internal string TrimedTitleStr { get { return title.TrimEnd(); } }

		internal void Init()
		{
			// A new header holds four zero bytes, so Init must run before Store for a valid
			// signature to be written.
			Signature.CopyTo(signature, 0);
			title = "";
		}

		internal bool IsValid()
		{
			// Compares the bytes one by one, so after Load it tells whether the file began with
			// the expected signature.
			return signature.SequenceEqual(Signature);
		}

		public void Load(IQBitReader reader)
		{
			reader.ReadBytes(signature);
			title = reader.ReadStr(null, -TitleSize);
		}

		public void Store(IQBitWriter writer)
		{
			writer.WriteBytes(signature);
			writer.WriteStr(null, TitleSize, "{0}", title);
		}
	}
}
