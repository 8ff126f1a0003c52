/*
 * Extends BinaryStream with chunk writers. Every chunk is a ushort id, a 4-byte byte count, then
 * the payload, which is the layout ChunkSerializer.ReadChunkStart walks. Fixed-size values have
 * their count written up front. WriteChunkBegin and WriteChunkEnd bracket content of unknown
 * length by writing a zero placeholder and patching it once the content is done. chunkPosList
 * keeps the placeholder positions as a stack so bracketed chunks can nest, and
 * WriteSerializableChunk uses this to let an IChunkSerializable write its own child chunks inside
 * one parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Text;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// チャンクアクセスクラス。チャンクの読み書きライター。
    /// </summary>
    internal class ChunkStream : BinaryStream
    {
        /// <summary>
        /// Positions of size placeholders still open, innermost last. Each WriteChunkBegin must be
        /// matched by one WriteChunkEnd, and an End with none open throws from Last().
        /// </summary>
        private LinkedList<long> chunkPosList = new LinkedList<long>();

        internal ChunkStream(Stream stream) : base(stream) { }

        // チャンクブロック書き込み開始
        internal void WriteChunkBegin(ushort id)
        {
            WriteUshort(id);
            // Records where the size field starts, before writing the zero placeholder over it.
            chunkPosList.AddLast(stream.Position);
            WriteUint(0);
        }

        // チャンクブロック書き込み終了
        internal void WriteChunkEnd()
        {
            long curpos = stream.Position;
            long chunkl = chunkPosList.Last();
            chunkPosList.RemoveLast();
            stream.Position = chunkl;
            // The size excludes the 4-byte size field itself. With the placeholder at 12 and the
            // stream at 36 after the content, 36 - 12 - 4 = 20 is written back at 12.
            WriteUint((uint)(curpos - chunkl - 4));
            // Returns to the end of the content, so later writes append rather than overwrite.
            stream.Position = curpos;
        }

        #region チャンク書き込み関数
        // バッファをチャンク書き込み
        internal void WriteBufferChunk(ushort id, byte[] buffer)
        {
            WriteBufferChunk(id, buffer, 0, buffer.Length);
        }

        internal void WriteBufferChunk(ushort id, byte[] buffer, int offset, int count)
        {
            WriteUshort(id);
            // The declared count must equal the bytes actually written, since the reader skips by
            // it to find the next header.
            WriteInt(count);
            stream.Write(buffer, offset, count);
        }

        // ブール値をチャンク書き込み
        internal void WriteBoolChunk(ushort id, bool b)
        {
            WriteUshort(id);
            WriteInt(1);	// バイト数
            WriteBool(b);
        }

        // バイトをチャンク書き込み
        internal void WriteByteChunk(ushort id, byte bt)
        {
            WriteUshort(id);
            WriteInt(1);	// バイト数
            stream.WriteByte(bt);
        }

        // 文字をチャンク書き込み
        internal void WriteCharChunk(ushort id, char ch)
        {
            WriteUshort(id);
            WriteInt(2);	// バイト数
            WriteBuffer(BitConverter.GetBytes(ch));
        }

        // Shortをチャンク書き込み
        internal void WriteShortChunk(ushort id, short s)
        {
            WriteUshort(id);
            WriteInt(2);	// バイト数
            WriteBuffer(BitConverter.GetBytes(s));
        }

        // Ushortをチャンク書き込み
        internal void WriteUshortChunk(ushort id, ushort s)
        {
            WriteUshort(id);
            WriteInt(2);	// バイト数
            WriteBuffer(BitConverter.GetBytes(s));
        }

        // Intをチャンク書き込み
        internal void WriteIntChunk(ushort id, int i)
        {
            WriteUshort(id);
            WriteInt(4);	// バイト数
            WriteBuffer(BitConverter.GetBytes(i));
        }

        // Uintをチャンク書き込み
        internal void WriteUintChunk(ushort id, uint i)
        {

            WriteUshort(id);
            WriteInt(4);	// バイト数
            WriteBuffer(BitConverter.GetBytes(i));
        }

        // Floatをチャンク書き込み
        internal void WriteFloatChunk(ushort id, float f)
        {
            WriteUshort(id);
            WriteInt(4); // バイト数
            WriteBuffer(BitConverter.GetBytes(f));
        }

        // Longをチャンク書き込み
        internal void WriteLongChunk(ushort id, long l)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteBuffer(BitConverter.GetBytes(l));
        }

        // Ulongをチャンク書き込み
        internal void WriteUlongChunk(ushort id, ulong l)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteBuffer(BitConverter.GetBytes(l));
        }

        internal void WriteDobuleChunk(ushort id, double d)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteBuffer(BitConverter.GetBytes(d));
        }

        internal void WriteDeciamlChunk(ushort id, decimal d)
        {
            WriteUshort(id);
            // Sixteen bytes: the four ints from Decimal.GetBits.
            WriteInt(4 * 4);	// バイト数
            int[] values = Decimal.GetBits(d);
            for (int i = 0; i < 4; ++i) WriteInt(values[i]);
        }

        // 座標をチャンク書き込み
        internal void WritePointChunk(ushort id, Point point)
        {
            WriteUshort(id);
            // 8 bytes for two ints; each hard-coded count in these writers matches the fields
            // written after it.
            WriteInt(8);	// バイト数
            WriteInt(point.X);
            WriteInt(point.Y);
        }

        internal void WritePointFChunk(ushort id, PointF point)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteFloat(point.X);
            WriteFloat(point.Y);
        }

        // サイズをチャンク書き込み
        internal void WriteSizeChunk(ushort id, Size size)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteInt(size.Width);
            WriteInt(size.Height);
        }

        internal void WriteSizeFChunk(ushort id, SizeF size)
        {
            WriteUshort(id);
            WriteInt(8);	// バイト数
            WriteFloat(size.Width);
            WriteFloat(size.Height);
        }

        // 矩形をチャンク書き込み
        internal void WriteRectangleChunk(ushort id, Rectangle rc)
        {
            WriteUshort(id);
            WriteInt(16);	// バイト数
            WriteInt(rc.X);
            WriteInt(rc.Y);
            WriteInt(rc.Width);
            WriteInt(rc.Height);
        }

        internal void WriteRectangleFChunk(ushort id, RectangleF rc)
        {
            WriteUshort(id);
            WriteInt(16);	// バイト数
            WriteFloat(rc.X);
            WriteFloat(rc.Y);
            WriteFloat(rc.Width);
            WriteFloat(rc.Height);
        }

        // 色をチャンク書き込み
        internal void WriteColorChunk(ushort id, Color color)
        {
            WriteUshort(id);
            WriteInt(4);	// バイト数
            // WriteColor writes the packed ARGB int, hence the count of 4.
            WriteColor(color);
        }

        // 文字列をチャンク書き込み
        internal void WriteStringChunk(ushort id, string s)
        {
            // The payload is UTF-16, 2 bytes per code unit with no terminator; an empty string
            // gives a chunk of size 0.
            WriteBufferChunk(id, Encoding.Unicode.GetBytes(s));
        }

        /// <summary>
        /// Writes a full chunk; reading it back needs ReadString(size, encoding) with the same
        /// encoding.
        /// </summary>
        internal void WriteString(ushort id, string s, Encoding encoding)
        {
            WriteBufferChunk(id, encoding.GetBytes(s));
        }

        // チャンクシリアライザの出力
        internal void WriteSerializableChunk(ushort id, IChunkSerializable serializable)
        {
            WriteChunkBegin(id);
            // The object may write any number of nested chunks here, including further
            // WriteSerializableChunk calls, because sizes are patched innermost first.
            serializable.OnWriteChunk(this);
            WriteChunkEnd();
        }
        //----------------------------------------------------------------
        #endregion
    }
}
