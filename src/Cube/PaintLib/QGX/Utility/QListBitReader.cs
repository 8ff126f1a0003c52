/*
 * Serves reads from an in-memory byte list, moving a position forward from its start. Close and
 * Detach both just drop the list, and IsClosed checks for that.
 */
using System;
using System.Collections.Generic;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	/// <summary>
	/// バイトのリスト (配列も可) を先頭から読みます。
	/// </summary>
	internal class QListBitReader : QBaseBitReader
	{
		private IList<byte> list;
		private int position;

		internal QListBitReader(IList<byte> list)
		{
			this.list = list;
		}

		public override int LeftBytes { get { return list.Count - position; } }

		public override bool IsClosed()
		{
			return (null == list);
		}

		protected override int ReadByteImpl()
		{
			return (position < list.Count) ? list[position++] : -1;
		}

		protected override int ReadBytesImpl(byte[] bytes, int offset, int count)
		{
			// A request past the end is cut short: asking for 10 bytes with 4 left copies 4 bytes
			// and returns 4.
			int len = Math.Min(count, list.Count - position);
			for (int i = 0; i < len; i++)
				bytes[offset + i] = list[position++];
			return len;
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
