/*
 * Writes into an in-memory byte list from a start position, replacing bytes that already exist and
 * appending once it passes the end. The base writer can read the byte already at a spot through
 * GetCurrentBitsImpl, and Close and Detach both just drop the list.
 */
using System.Collections.Generic;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	/// <summary>
	/// バイトのリストに書き込みます。既存の要素は上書きし、末尾を越えると追加します (固定長の配列なら越えられません)。
	/// </summary>
	internal class QListBitWriter : QBaseBitWriter
	{
		private IList<byte> list;
		private int position;

		/// <param name="list">書き込み先</param>
		/// <param name="overwrite">true なら先頭から上書き、false なら末尾に追加します</param>
		internal QListBitWriter(IList<byte> list, bool overwrite)
		{
			this.list = list;
			position = overwrite ? 0 : list.Count;
		}

		public override bool IsClosed()
		{
			return (null == list);
		}

		/// <summary>書き込み先に既にあるバイトにビットを重ねます</summary>
		protected override byte GetCurrentBitsImpl(int offset)
		{
			// Past the end there is no byte yet, so 0 is returned.
			return (position + offset < list.Count) ? list[position + offset] : (byte)0;
		}

		protected override void WriteByteImpl(byte bt)
		{
			if (position < list.Count)
				list[position] = bt;
			else
				list.Add(bt);
			position++;
		}

		protected override void WriteBytesImpl(byte[] bytes, int offset, int count)
		{
			for (int i = 0; i < count; i++)
				WriteByteImpl(bytes[offset + i]);
		}

		protected override void FlushImpl()
		{
		}

		protected override void CloseImpl()
		{
			list = null;
		}

		protected override void DetachImpl()
		{
			list = null;
		}
	}
}
