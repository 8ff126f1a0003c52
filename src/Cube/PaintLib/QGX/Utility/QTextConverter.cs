/*
 * Converts between strings and Shift JIS bytes, and can cut the encoded form to a byte limit.
 */
using System.Text;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	/// <summary>
	/// 文字列とバイト列を変換します。
	/// </summary>
	public class QTextConverter
	{
		/// <summary>シフトJIS (コードページ 932)</summary>
		internal static readonly QTextConverter CP932 = new QTextConverter(Encoding.GetEncoding(932));

		private Encoding encoding;

		private QTextConverter(Encoding encoding)
		{
			this.encoding = encoding;
		}

		/// <summary>maxBytes が正なら、2バイト文字を分けずにそのバイト数以内に収めます</summary>
		internal byte[] Encode(string s, int maxBytes)
		{
			byte[] bytes = encoding.GetBytes(s);
			// Drops one character at a time from the end and encodes again, so a double-byte
			// character is never split: three kana take 6 bytes, and a limit of 5 keeps two of
			// them in 4 bytes.
			for (int len = s.Length; 0 < maxBytes && maxBytes < bytes.Length; )
				bytes = encoding.GetBytes(s.Substring(0, --len));
			return bytes;
		}

		/// <summary>count が負なら配列全体を変換します</summary>
		internal string Decode(byte[] bytes, int count)
		{
			return encoding.GetString(bytes, 0, (count < 0) ? bytes.Length : count);
		}
	}
}
