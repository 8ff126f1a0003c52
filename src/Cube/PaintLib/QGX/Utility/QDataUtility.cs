/*
 * Reads and writes little-endian integers, raw bytes, fixed-size strings and bit sequences through
 * byte-level Impl methods that subclasses supply. Each base class keeps one partial byte in
 * BufferingBits and BufferingBitCount and fills or drains it least-significant bit first. Every
 * byte-level write first flushes that partial byte as a whole byte. Every byte-level read first
 * discards the rest of the current byte, so bit data always ends on a byte boundary before other
 * data follows. The stream subclasses set InnerStream to null on Close or Detach, after which
 * their read, write and flush Impl methods throw ObjectDisposedException.
 */
using System;
using System.Collections;

using System.IO;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	public abstract class QBaseBitWriter : IQBitWriter, IDisposable
	{
		/// <summary>書き込み完了判定します</summary>
		public abstract bool IsClosed();

		/// <summary>任意のオフセットにある現在のビット値を取得するための標準の実装</summary>
		protected abstract byte GetCurrentBitsImpl(int offset);

		/// <summary>1バイト書き込むための標準の実装</summary>
		protected abstract void WriteByteImpl(byte bt);

		/// <summary>複数バイト書き込むための標準の実装</summary>
		protected abstract void WriteBytesImpl(byte[] bytes, int offset, int count);

		/// <summary>ドライバ固有のフラッシュ処理を行うための標準の実装</summary>
		protected abstract void FlushImpl();

		/// <summary>ドライバ固有のクローズ処理を行うための標準の実装</summary>
		protected abstract void CloseImpl();

		/// <summary>アタッチしているストリームをデタッチするための標準の実装</summary>
		protected abstract void DetachImpl();


		/// <summary>フラッシュ前の余りビット列</summary>
		protected byte BufferingBits { get; private set; }
		/// <summary>フラッシュ前の余りビット数</summary>
		protected int BufferingBitCount { get; private set; }

		/// <summary>インスタンスを生成します</summary>
		public QBaseBitWriter()
		{
		}

		/// <summary>需要削減のため、ファイナライザを利用させない為、Disposeを残しておく</summary>
		public virtual void Dispose()
		{
			// IsClosed guards the call, so Dispose after Close does nothing for subclasses whose
			// close marks them closed.
			if (!IsClosed())
				Close();
		}

		/// <summary>アタッチしているストリームをデタッチします</summary>
		public virtual void Detach()
		{
			// Detach drops the back end without closing it and discards any buffered bits without
			// writing them.
			DetachImpl();
			BufferingBits = 0;
			BufferingBitCount = 0;
		}

		/// <summary>単バイトを利用した整数を書き込みます</summary>
		public virtual void WriteByte(byte bt)
		{
			FlushBits();
			WriteByteImpl(bt);
		}

		/// <summary>2バイトを利用した整数を書き込みます</summary>
		public virtual void WriteWord(ushort w)
		{
			FlushBits();

			// Low byte first: 0x1234 is written as 0x34, 0x12.
			byte[] bytes = new byte[2] { (byte)((w >> 0) & 0xff), (byte)((w >> 8) & 0xff) };
			WriteBytesImpl(bytes, 0, bytes.Length);
		}

		/// <summary>4バイトを利用した整数を書き込みます</summary>
		public virtual void WriteDword(uint dw)
		{
			FlushBits();
			
			byte[] bytes = new byte[4] { (byte)((dw >> 0) & 0xff), (byte)((dw >> 8) & 0xff), (byte)((dw >> 16) & 0xff), (byte)((dw >> 24) & 0xff) };
			WriteBytesImpl(bytes, 0, bytes.Length);
		}

		/// <summary>バイト配列の一部をまとめて書き込みます</summary>
		/// <remarks>1バイト単位の course 処理から、4096バイトくらいの fine 処理まで様々あります</remarks>
		public virtual void WriteBytes(byte[] bytes, int offset, int count)
		{
			FlushBits();
			WriteBytesImpl(bytes, offset, count);
		}

		/// <summary>バイト配列をまとめて書き込みます</summary>
		/// <remarks>1バイト単位の course 処理から、4096バイトくらいの fine 処理まで様々あります</remarks>
		public virtual void WriteBytes(byte[] bytes)
		{
			FlushBits();
			WriteBytesImpl(bytes, 0, bytes.Length);
		}

		/// <summary>フラッシュ処理を行います</summary>
		public virtual void Flush()
		{
			FlushBits();
			FlushImpl();
		}

		/// <summary>クローズ処理を行います</summary>
		public virtual void Close()
		{
			// Pending bits are written before the back-end flush and close, so a trailing partial
			// byte is not lost.
			FlushBits();
			Flush();
			CloseImpl();
		}

		/// <summary>ビットを１ビットパックして保存します</summary>
		protected virtual void PackBit(bool bit, int offset)
		{
			// A fresh byte is seeded from GetCurrentBitsImpl, so bit positions not yet written
			// keep whatever value the back end reports.
			if (BufferingBitCount <= 0)
				BufferingBits = GetCurrentBitsImpl(offset);

			// Bit positions fill from bit 0 upward, matching the order UnpackBit reads them back.
			if (bit)
				BufferingBits |= (byte)(1 << BufferingBitCount);
			else
				BufferingBits &= (byte)~(1 << BufferingBitCount);

			BufferingBitCount++;
		}

		/// <summary>ビット列を書き込みます。溢れたビットは保持されます</summary>
		public virtual void WriteBit(bool bit)
		{
			PackBit(bit, 0);
			
			if (BufferingBitCount >= 8)
				FlushBits();
		}

		/// <summary>ビット列を書き込みます。溢れたビットは保持されます</summary>
		public virtual void WriteBits(BitArray bits, int offset, int count)
		{
			// Counts the bytes that become complete, including bits already buffered. With 3 bits
			// pending and count 10, that is 13 / 8 = 1 byte, written here, while the last 5 bits
			// stay buffered.
			int byteCount = (BufferingBitCount + count) / 8;
			int byteOffset = 0;
			byte[] bytes = null;

			if (byteCount > 0)
				bytes = new byte[byteCount];

			for (int i = 0; i < count; i++)
			{
				PackBit(bits[offset + i], byteOffset);
				if (BufferingBitCount < 8)
					continue;

				// Completed bytes are collected and written in one call after the loop instead of
				// one at a time.
				bytes[byteOffset++] = BufferingBits;
				BufferingBits = 0;
				BufferingBitCount = 0;
			}

			if (byteCount > 0)
				WriteBytesImpl(bytes, 0, byteCount);
		}

		/// <summary>ビット列を書き込みます。溢れたビットは保持されます</summary>
		public virtual void WriteBits(BitArray bits)
		{
			WriteBits(bits, 0, bits.Length);
		}

		/// <summary>フラッシュ前の余りビットを吐き出します</summary>
		/// <remarks>余りビットが 0 だった場合は吐き出しません</remarks>
		public virtual void FlushBits()
		{
			if (BufferingBitCount > 0)
			{
				WriteByteImpl(BufferingBits);
				BufferingBits = 0;
				BufferingBitCount = 0;
			}
		}

		/// <summary>文字列書き込み</summary>
		/// <remarks>文字列ストリーム書き込みを行います</remarks>
		public virtual void WriteStr(QTextConverter tcv, int count, string format, params object[] args)
		{
			// A null converter falls back to CP932.
			if (tcv == null)
				tcv = QTextConverter.CP932;
 
			byte[] bytes = tcv.Encode(string.Format(format, args), count);
			WriteBytes(bytes);

			// サイズが指定されている場合は不足分埋める
			if ((0 < count) && (bytes.Length < count))
			{
				byte[] wrapBytes = new byte[count - bytes.Length];
				WriteBytes(wrapBytes);
			}
		}
	}

	public class QStreamBitWriter : QBaseBitWriter
	{
		/// <summary>沿革セットするストリーム</summary>
		public Stream InnerStream { get; protected set; }

		/// <summary>内部ストリームにコンストラクタで与えたストリームをセットする</summary>
		/// <param name="stream">書き込むストリーム</param>
		public QStreamBitWriter(Stream stream)
		{
			InnerStream = stream;
		}

		/// <summary>書き込み完了判定します</summary>
		public override bool IsClosed()
		{
			return (null == InnerStream);
		}

		/// <summary>任意のオフセットにある現在のビット値を取得するための標準の実装</summary>
		/// <remarks>QStreamBitWriter クラスではなにもしない</remarks>
		protected override byte GetCurrentBitsImpl(int offset)
		{
			// Stream writing cannot look back at earlier output, so every partial byte starts from
			// all-zero bits.
			return 0;
		}

		/// <summary>単バイト書き込み</summary>
		/// <remarks>単バイト書き込みを行います</remarks>
		protected override void WriteByteImpl(byte bt)
		{
			if (null == InnerStream)
				throw new ObjectDisposedException(GetType().FullName);

			InnerStream.WriteByte(bt);
		}

		/// <summary>複数バイト一括書き込み</summary>
		/// <remarks>複数バイト書き込みを行います</remarks>
		protected override void WriteBytesImpl(byte[] bytes, int offset, int count)
		{
			if (null == InnerStream)
				throw new ObjectDisposedException(GetType().FullName);

			InnerStream.Write(bytes, offset, count);
		}

		/// <summary>ドライバ固有のフラッシュ処理を行います</summary>
		protected override void FlushImpl()
		{
			if (null == InnerStream)
				throw new ObjectDisposedException(GetType().FullName);

			InnerStream.Flush();
		}

		/// <summary>ドライバ固有のクローズ処理を行います</summary>
		protected override void CloseImpl()
		{
			if (null != InnerStream)
			{
				InnerStream.Close();
				// Clearing the reference is what makes IsClosed true and makes later operations
				// throw.
				InnerStream = null;
			}
		}

		/// <summary>アタッチしているストリームをデタッチします</summary>
		protected override void DetachImpl()
		{
			if (null != InnerStream)
			{
				// The stream is left open; the caller keeps ownership of it.
				InnerStream = null;
			}
		}
	}

	public abstract class QBaseBitReader : IQBitReader, IDisposable
	{
		/// <summary>Skip処理のユニット</summary>
		public const int SkipUnit = 1024;

		/// <summary>読み込み完了判定します</summary>
		public abstract bool IsClosed();
		/// <summary>
		/// Bytes still available from the back end.
		/// </summary>
		public abstract int LeftBytes { get; }

		/// <summary>1バイト読み込むための標準の実装</summary>
		protected abstract int ReadByteImpl();
		/// <summary>複数バイト読み込むための標準の実装</summary>
		protected abstract int ReadBytesImpl(byte[] bytes, int offset, int count);
		/// <summary>ドライバ固有のクローズ処理を行うための標準の実装</summary>
		protected abstract void CloseImpl();
		/// <summary>アタッチしているストリームをデタッチするための標準の実装</summary>
		protected abstract void DetachImpl();

		/// <summary>フラッシュ前の余りビット列</summary>
		protected byte BufferingBits { get; private set; }
		/// <summary>フラッシュ前の余りビット数</summary>
		protected int BufferingBitCount { get; private set; }

		/// <summary>インスタンスを生成します</summary>
		public QBaseBitReader()
		{
		}

		/// <summary>需要削減のため、ファイナライザを利用させない為、Disposeを残しておく</summary>
		public virtual void Dispose()
		{
			// IsClosed guards the call, so Dispose after Close does nothing for subclasses whose
			// close marks them closed.
			if (!IsClosed())
				Close();
		}

		/// <summary>アタッチしているストリームをデタッチします</summary>
		public virtual void Detach()
		{
			// The stream is released without being closed, and the remaining bits of the current
			// byte are dropped.
			DetachImpl();
			BufferingBits = 0;
			BufferingBitCount = 0;
		}

		/// <summary>読み込み終了処理を行います</summary>
		public virtual void Close()
		{
			FlushBits();
			CloseImpl();
		}

		/// <summary>単バイトを利用した整数を読み込みます</summary>
		public virtual byte ReadByte()
		{
			FlushBits();

			int value = ReadByteImpl();

			// ReadByteImpl returns a negative value at end of data, which is turned into an
			// EndOfStreamException.
			if (0 > value)
				throw new EndOfStreamException();

			return (byte)value;
		}

		/// <summary>2バイトを利用した整数を読み込みます</summary>
		public virtual ushort ReadWord()
		{
			FlushBits();

			byte[] bytes = new byte[2];
			int len = ReadBytesImpl(bytes, 0, bytes.Length);

			if (len != bytes.Length)
				throw new EndOfStreamException();

			// Low byte first, the reverse of WriteWord.
			return (ushort)((bytes[0] << 0) | (bytes[1] << 8));
		}

		/// <summary>4バイトを利用した整数を読み込みます</summary>
		public virtual uint ReadDword()
		{
			FlushBits();

			byte[] bytes = new byte[4];
			int len = ReadBytesImpl(bytes, 0, bytes.Length);

			if (len != bytes.Length)
				throw new EndOfStreamException();

			return (uint)((bytes[0] << 0) | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24));
		}

		/// <summary>バイト配列の一部をまとめて読み込みます。戻り値は実際に読み込んだバイト数です</summary>
		/// <remarks>1バイト単位の course 処理から、4096バイトくらいの fine 処理まで様々あります</remarks>
		public virtual int ReadBytes(byte[] bytes, int offset, int count, bool forceCount = true)
		{
			FlushBits();

			int len = ReadBytesImpl(bytes, offset, count);
			// With forceCount true a short read throws; with false the caller gets the real count.
			if (forceCount && (len != count))
				throw new EndOfStreamException();

			return len;
		}

		/// <summary>バイト配列まとめて読み込みます。戻り値は実際に読み込んだバイト数です</summary>
		/// <remarks>1バイト単位の course 処理から、4096バイトくらいの fine 処理まで様々あります</remarks>
		public virtual int ReadBytes(byte[] bytes, bool forceCount = true)
		{
			FlushBits();

			int len = ReadBytesImpl(bytes, 0, bytes.Length);
			if (forceCount && (len != bytes.Length))
				throw new EndOfStreamException();

			return len;
		}

		/// <summary>指定バイト数だけスキップします。戻り値は実際にスキップしたバイト数です</summary>
		public virtual int Skip(int count, bool forceCount = true, byte[] buf = null)
		{
			FlushBits();

			int skipLeft = 0;

			if (0 < count)
			{
				if ((null == buf) || (0 == buf.Length))
					buf = new byte[count > SkipUnit ? SkipUnit : count];

				int curSize, len;
				do
				{
					curSize = buf.Length;
					int curLeft = count - skipLeft;

					if (curSize > curLeft)
						curSize = curLeft;

					len = ReadBytes(buf, 0, curSize, forceCount);
					skipLeft += len;
				} while ((len >= curSize) && (skipLeft < count));
			}

			return skipLeft;
		}

		/// <summary>ビットをアンパックして１ビット取り出します</summary>
		protected virtual bool UnpackBit()
		{
			// The mask 0x100 >> BufferingBitCount selects bit 0 when 8 bits remain and bit 7 when
			// 1 remains, so bits come out least-significant first.
			bool value = 0 != (BufferingBits & (0x100 >> BufferingBitCount));
			
			BufferingBitCount--;

			return value;
		}

		/// <summary>ビット列を読み込みます。溢れたビットは保持されます</summary>
		public virtual bool ReadBit()
		{
			// Leftover bits carry across ReadBit calls, and a new byte is fetched only when none
			// remain.
			if(BufferingBitCount <= 0)
			{
				int value = ReadByteImpl();

				if (0 > value)
					throw new EndOfStreamException();

				BufferingBits = (byte)value;
				BufferingBitCount = 8;
			}

			return UnpackBit();
		}


		/// <summary>ビット列を読み込みます。溢れたビットは保持されます</summary>
		public virtual int ReadBits(BitArray bits, int offset, int count, bool forceCount = true)
		{
			int readCount = count;
			// Bytes needed beyond the bits already buffered, rounded up: 3 buffered and count 10
			// gives (10 - 3 + 7) / 8 = 1. The value goes negative when the buffer already covers
			// the request, which is clamped to 0.
			int byteCount = (count - BufferingBitCount + 7) / 8;
			int byteOffset = 0;

			if (0 > byteCount)
				byteCount = 0;

			byte[] bytes = null;

			if (0 < byteCount)
			{
				bytes = new byte[byteCount];
				int len = ReadBytesImpl(bytes, 0, byteCount);
				if (len != byteCount)
				{
					if (forceCount)
						throw new EndOfStreamException();

					// On a short read without forceCount, the bit count is cut to the buffered
					// bits plus 8 bits per byte actually read.
					byteCount = len;
					readCount = BufferingBitCount + byteCount * 8;
				}
			}


			for (int i = 0; i < readCount; i++)
			{
				// Refills from the bytes read ahead above. Bits of the last byte not consumed here
				// stay buffered for the next bit read.
				if (BufferingBitCount <= 0)
				{
					BufferingBits = bytes[byteOffset++];
					BufferingBitCount = 8;
				}
				bits[offset + i] = UnpackBit();
			}

			return readCount;
		}

		/// <summary>ビット列を読み込みます。溢れたビットは保持されます</summary>
		public virtual int ReadBits(BitArray bits, bool forceCount = true)
		{
			return ReadBits(bits, 0, bits.Length, forceCount);
		}

		/// <summary>余りビットをクリアします</summary>
		public virtual void FlushBits()
		{
			// On the reader, flushing discards the rest of the current byte so the next read
			// starts on a byte boundary.
			BufferingBits = 0;
			BufferingBitCount = 0;
		}

		/// <summary>文字列読み込み</summary>
		/// <remarks>文字列ストリーム読み込みを行います</remarks>
		public virtual string ReadStr(QTextConverter tcv, int count)
		{
			if (tcv == null)
				tcv = QTextConverter.CP932;

			// Exactly |count| bytes are read, and a short stream throws because ReadBytes uses
			// forceCount true.
			byte[] bytes = new byte[Math.Abs(count)];
			ReadBytes(bytes);

			string value = tcv.Decode(bytes, -1);
			// A negative count also trims trailing '\0' characters from the decoded text; a
			// positive count keeps them.
			if (count < 0)
			{
				int i;
				for (i = value.Length; (0 < i) && (value[i - 1] == 0); i--);
				value = value.Substring(0, i);
			}
			return value;
		}
	}

	public class QStreamBitReader : QBaseBitReader
	{
		/// <summary>参照元ストリーム</summary>
		public Stream InnerStream { get; protected set; }

		/// <summary>コンストラクタで取得した外部ストリームを内部ストリームにセットする。CloseするとDisposeされます</summary>
		/// <param name="stream">読み込みを行うストリーム</param>
		public QStreamBitReader(Stream stream)
		{
			InnerStream = stream;
		}
		/// <summary>
		/// Stream.Length and Position require a seekable stream.
		/// </summary>
		public override int LeftBytes { get { return (int)(InnerStream.Length - InnerStream.Position); } }

		/// <summary>読み込み完了判定します</summary>
		public override bool IsClosed()
		{
			return (null == InnerStream);
		}

		/// <summary>単バイト読み込み</summary>
		/// <remarks>単バイト読み込みを行います</remarks>
		protected override int ReadByteImpl()
		{
			if (null == InnerStream)
				throw new ObjectDisposedException(GetType().FullName);

			return InnerStream.ReadByte();
		}

		/// <summary>複数バイト一括読み込み</summary>
		/// <remarks>複数バイト読み込みを行います</remarks>
		protected override int ReadBytesImpl(byte[] bytes, int offset, int count)
		{
			if (null == InnerStream)
				throw new ObjectDisposedException(GetType().FullName);

			// Stream.Read may return fewer bytes than asked, so this loops until count is reached
			// or Read returns 0 at end of stream.
			int total = 0;
			while (total < count)
			{
				int len = InnerStream.Read(bytes, offset + total, count - total);
				if (len <= 0)
					break;
				total += len;
			}
			return total;
		}

		/// <summary>ドライバ固有のクローズ処理を行います</summary>
		protected override void CloseImpl()
		{
			if (null != InnerStream)
			{
				// Closing the stream here also clears the reference, which makes IsClosed true.
				InnerStream.Close();
				InnerStream = null;
			}
		}

		/// <summary>アタッチしているストリームをデタッチするための標準の実装</summary>
		protected override void DetachImpl()
		{
			if (null != InnerStream)
			{
				// The stream is only forgotten, not closed, so the caller still owns it.
				InnerStream = null;
			}
		}
	}
}
