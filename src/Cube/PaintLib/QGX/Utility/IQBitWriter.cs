/*
 * Declares a writer that mirrors the reader, with writes for bytes, words, dwords, blocks, bits
 * and formatted strings.
 */
using System.Collections;
using TelbeRo.Common.Text;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
    /// <summary>
    /// Unlike IQBitReader, this interface doesn't extend IDisposable, so a using block can't hold
    /// it; call Close directly.
    /// </summary>
    public interface IQBitWriter
    {
        void Detach();
        void Close();
        bool IsClosed();

        void WriteByte(byte bt);

        void WriteWord(ushort w);

        void WriteDword(uint dw);

        void WriteBytes(byte[] bytes, int offset, int count);
        void WriteBytes(byte[] bytes);

        void Flush();

        void WriteBit(bool bit);

        void WriteBits(BitArray bits, int offset, int count);
        void WriteBits(BitArray bits);

        void FlushBits();

        /// <summary>
        /// The string is composed from format and args, and count is passed along with it.
        /// </summary>
        void WriteStr(QTextConverter tcv, int count, string format, params object[] args);
    }
}
