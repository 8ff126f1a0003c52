/*
 * Wraps a seekable Stream and reads and writes primitive values, decimals, System.Drawing geometry
 * and colours as fixed-size binary fields, with no tags or length prefixes between them. Numeric
 * fields go through BitConverter, so their byte order is the host's. Composite values are written
 * field by field in a fixed order, and each Read method mirrors that order. Every typed reader
 * goes through ReadBuffer(int), which checks the bytes left against the stream length and throws
 * IOException when a value would run past the end. ChunkStream derives from this class and uses
 * the protected stream directly for chunk headers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// バイナリストリームアクセスクラス。
    /// </summary>
    internal class BinaryStream
    {
        /// <summary>
        /// Shared with ChunkStream, which writes to it and moves its Position directly when
        /// patching chunk sizes.
        /// </summary>
        protected Stream stream;

        internal BinaryStream(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("", "stream");
            // Seeking is required because ReadBuffer compares against Length and Position, and
            // ChunkStream rewinds to patch sizes, so a forward-only stream is refused here.
            if (!stream.CanSeek) throw new ArgumentException("cant seek", "stream");

            this.stream = stream;
        }
    
        internal Stream Stream
        {
            get { return stream; }
        }

        #region バイナリ書き込み関数

        //----------------------------------------------------------------

        // バッファ書き込み
        internal void WriteBuffer(byte[] buffer)
        {
            // Writes the whole array; a null buffer fails on buffer.Length before anything is
            // written.
            stream.Write(buffer, 0, buffer.Length);
        }

        internal void WriteBuffer(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }

        // ブール値書き込み
        internal void WriteBool(bool b)
        {
            // Stored as one byte, 1 or 0; ReadBool treats any non-zero byte as true.
            stream.WriteByte(b ? (byte)1 : (byte)0);
        }

        // バイト書き込み
        internal void WriteByte(byte bt)
        {
            stream.WriteByte(bt);
        }

        // 文字書き込み
        internal void WriteChar(char ch)
        {
            // A char is written as its 2-byte UTF-16 code unit, not through a text encoding.
            WriteBuffer(BitConverter.GetBytes(ch));
        }

        internal void WriteShort(short s)
        {
            WriteBuffer(BitConverter.GetBytes(s));
        }

        internal void WriteUshort(ushort s)
        {
            WriteBuffer(BitConverter.GetBytes(s));
        }

        internal void WriteInt(int i)
        {
            WriteBuffer(BitConverter.GetBytes(i));
        }

        internal void WriteUint(uint i)
        {
            WriteBuffer(BitConverter.GetBytes(i));
        }

        internal void WriteFloat(float f)
        {
            WriteBuffer(BitConverter.GetBytes(f));
        }

        internal void WriteLong(long l)
        {
            WriteBuffer(BitConverter.GetBytes(l));
        }

        internal void WriteUlong(ulong l)
        {
            WriteBuffer(BitConverter.GetBytes(l));
        }

        internal void WriteDobule(double d)
        {
            WriteBuffer(BitConverter.GetBytes(d));
        }

        internal void WriteDeciaml(decimal d)
        {
            // Decimal.GetBits yields four ints: the low, middle and high parts of the 96-bit
            // integer, then the sign and scale flags. They are written as 16 bytes in that order
            // for ReadDeciaml to rebuild.
            int[] values = Decimal.GetBits(d);
            for (int i = 0; i < 4; ++i) WriteInt(values[i]);
        }

        // 座標を書き込み
        internal void WritePoint(Point point)
        {
            // X then Y, 8 bytes in all; ReadPoint reads them back in the same order.
            WriteInt(point.X);
            WriteInt(point.Y);
        }

        internal void WritePointF(PointF point)
        {
            WriteFloat(point.X);
            WriteFloat(point.Y);
        }

        // サイズを書き込み
        internal void WriteSize(Size size)
        {
            WriteInt(size.Width);
            WriteInt(size.Height);
        }

        internal void WriteSizeF(SizeF size)
        {
            WriteFloat(size.Width);
            WriteFloat(size.Height);
        }

        /// <summary>
        /// Layout is X, Y, Width, Height, 16 bytes; ReadRectangle depends on this exact order.
        /// </summary>
        internal void WriteRectangle(Rectangle rc)
        {
            WriteInt(rc.X);
            WriteInt(rc.Y);
            WriteInt(rc.Width);
            WriteInt(rc.Height);
        }

        internal void WriteRectangleF(RectangleF rc)
        {
            WriteFloat(rc.X);
            WriteFloat(rc.Y);
            WriteFloat(rc.Width);
            WriteFloat(rc.Height);
        }

        internal void WriteColor(Color col)
        {
            // Stored as the packed 32-bit ARGB value, so a named colour comes back from ReadColor
            // as an unnamed colour with the same components.
            WriteInt(col.ToArgb());
        }

        //----------------------------------------------------------------

        #endregion

        #region バイナリ読み込み関数

        //----------------------------------------------------------------

        // バッファ読み込み
        internal byte[] ReadBuffer(int length)
        {
            // Checks the bytes left before allocating, so a corrupt or negative length throws
            // IOException instead of allocating a huge array. For example, with Length 10 and
            // Position 8, ReadInt asks for 4, and 4 > 2 throws.
            if (length < 0 || length > stream.Length - stream.Position)
            {
                throw new IOException("必要なデータが読み込めませんでした。".Kana("ひつようなデータが読みこめませんでした。"));
            }
            byte[] buf = new byte[length];
            // Stream.Read may return fewer bytes than requested, so a short read is also treated
            // as missing data.
            if (stream.Read(buf, 0, length) != length)
            {
                throw new IOException("必要なデータが読み込めませんでした。".Kana("ひつようなデータが読みこめませんでした。"));
            }
            return buf;
        }

        /// <summary>
        /// Fills buffer from offset for length bytes and throws IOException when Read returns
        /// fewer.
        /// </summary>
        internal void ReadBuffer(byte[] buffer, int offset, int length)
        {
            if (stream.Read(buffer, offset, length) != length)
            {
                throw new IOException("必要なデータが読み込めませんでした。".Kana("ひつようなデータが読みこめませんでした。"));
            }
        }

        // ブール値読み込み
        internal bool ReadBool()
        {
            // Any non-zero byte reads as true, matching the 1/0 written by WriteBool.
            return ReadBuffer(1)[0] != 0;
        }

        // バイト読み込み
        internal byte ReadByte()
        {
            return ReadBuffer(1)[0];
        }

        // 文字読み込み
        internal char ReadChar()
        {
            return BitConverter.ToChar(ReadBuffer(2), 0);
        }

        internal short ReadShort()
        {
            return BitConverter.ToInt16(ReadBuffer(2), 0);
        }

        internal ushort ReadUshort()
        {
            return BitConverter.ToUInt16(ReadBuffer(2), 0);
        }

        internal int ReadInt()
        {
            return BitConverter.ToInt32(ReadBuffer(4), 0);
        }

        internal uint ReadUint()
        {
            return BitConverter.ToUInt32(ReadBuffer(4), 0);
        }

        internal float ReadFloat()
        {
            return BitConverter.ToSingle(ReadBuffer(4), 0);
        }

        internal long ReadLong()
        {
            return BitConverter.ToInt64(ReadBuffer(8), 0);
        }

        internal ulong ReadUlong()
        {
            return BitConverter.ToUInt64(ReadBuffer(8), 0);
        }

        internal double ReadDobule()
        {
            return BitConverter.ToDouble(ReadBuffer(8), 0);
        }

        internal decimal ReadDeciaml()
        {
            int[] values = new int[4];
            for (int i = 0; i < 4; ++i)values[i] = ReadInt();
            // new decimal(int[]) throws ArgumentException when the flags word holds an invalid
            // sign or scale, so corrupt data surfaces here.
            return new decimal(values);
        }

        // 座標を返す
        internal Point ReadPoint()
        {
            Point point = new Point();
            point.X = ReadInt();
            point.Y = ReadInt();
            return point;
        }

        internal PointF ReadPointF()
        {
            PointF point = new PointF();
            point.X = ReadFloat();
            point.Y = ReadFloat();
            return point;
        }

        // サイズを返す
        internal Size ReadSize()
        {
            Size size = new Size();
            size.Width = ReadInt();
            size.Height = ReadInt();
            return size;
        }

        internal SizeF ReadSizeF()
        {
            SizeF size = new SizeF();
            size.Width = ReadFloat();
            size.Height = ReadFloat();
            return size;
        }

        internal Rectangle ReadRectangle()
        {
            Rectangle rc = new Rectangle();
            rc.X = ReadInt();
            rc.Y = ReadInt();
            rc.Width = ReadInt();
            rc.Height = ReadInt();
            return rc;
        }

        internal RectangleF ReadRectangleF()
        {
            RectangleF rc = new RectangleF();
            rc.X = ReadFloat();
            rc.Y = ReadFloat();
            rc.Width = ReadFloat();
            rc.Height = ReadFloat();
            return rc;
        }

        internal Color ReadColor()
        {
            return Color.FromArgb(ReadInt());
        }

        // 文字列を読み込む。
        internal string ReadString(int bytes)
        {
            // The argument is a byte count, not a character count. UTF-16 uses 2 bytes per code
            // unit, so "ab" written by WriteStringChunk needs bytes = 4.
            byte[] bin = ReadBuffer(bytes);
            return Encoding.Unicode.GetString(bin);
        }

        /// <summary>
        /// The encoding must match the one used when writing; bytes are decoded as they are, with
        /// no terminator or length prefix.
        /// </summary>
        internal string ReadString(int bytes, Encoding encoding)
        {
            byte[] bin = ReadBuffer(bytes);
            return encoding.GetString(bin);
        }
        //----------------------------------------------------------------
        #endregion
    }
}
