/*
 * Limits reads on a parent reader to a set number of bytes, counted from where the parent stands,
 * and counts that number down as bytes arrive.
 */
using System;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	/// <summary>
	/// 親リーダーの現在位置から指定バイト数だけを読む窓です。閉じても親は閉じません。
	/// </summary>
	internal class QSubBitReader : QBaseBitReader
	{
		private IQBitReader parent;
		private int leftBytes;

		internal QSubBitReader(IQBitReader parent, int length)
		{
			this.parent = parent;
			leftBytes = length;
		}

		/// <summary>窓の残りバイト数</summary>
		public override int LeftBytes { get { return leftBytes; } }

		public override bool IsClosed()
		{
			return (null == parent);
		}

		protected override int ReadByteImpl()
		{
			byte[] bytes = new byte[1];
			return (ReadBytesImpl(bytes, 0, 1) == 1) ? bytes[0] : -1;
		}

		protected override int ReadBytesImpl(byte[] bytes, int offset, int count)
		{
			if (null == parent)
				throw new ObjectDisposedException(GetType().FullName);

			// Each request is clipped to the window, and the counter drops by what the parent
			// actually returned: a 100-byte window read 30 bytes at a time has 10 bytes left after
			// three reads.
			int len = parent.ReadBytes(bytes, offset, Math.Min(count, leftBytes), false);
			leftBytes -= len;
			return len;
		}

		protected override void CloseImpl()
		{
			parent = null;
		}

		protected override void DetachImpl()
		{
			parent = null;
		}
	}
}
