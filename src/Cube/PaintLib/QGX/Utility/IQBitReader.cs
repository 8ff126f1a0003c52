/*
 * Declares a reader over bytes and bits, with reads for bytes, words, dwords, byte blocks, bits
 * and strings.
 */
using Microsoft.Win32;
using TelbeRo.Common.Text;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Compress;
using System.Collections;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
    public interface IQBitReader : System.IDisposable
    {
        int LeftBytes { get; }
        void Detach();
        void Close();
        bool IsClosed();

        byte ReadByte();
        ushort ReadWord();
        uint ReadDword();
        /// <summary>
        /// The block reads return an int count, and forceCount defaults to true when it is left
        /// out.
        /// </summary>
        int ReadBytes(byte[] bytes, int offset, int count, bool forceCount = true);
        int ReadBytes(byte[] bytes, bool forceCount = true);
        /// <summary>
        /// buf is optional and defaults to null.
        /// </summary>
        int Skip(int count, bool forceCount = true, byte[] buf = null);

        bool ReadBit();
        int ReadBits(BitArray bits, int offset, int count, bool forceCount = true);
        int ReadBits(BitArray bits, bool forceCount = true);
        void FlushBits();

        /// <summary>
        /// Strings are read through a QTextConverter, with a count given by the caller.
        /// </summary>
        string ReadStr(QTextConverter tcv, int count);
    }
}
