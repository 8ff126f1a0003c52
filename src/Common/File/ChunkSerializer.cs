/*
 * Saves and loads an IChunkSerializable as a signature prefix followed by one root chunk. Each
 * chunk is a 2-byte id, a 4-byte size and that many payload bytes. Serialize writes the prefix
 * raw, then hands the object to ChunkStream.WriteSerializableChunk with id 0, which wraps whatever
 * the object writes in a size-patched chunk. Unserialize reads back as many bytes as the prefix
 * and rejects a mismatch. It then skips the root id, reads the root size and passes the payload to
 * ReadChunkStart. ReadChunkStart calls OnReadReady, then OnReadChunk for each child chunk, then
 * OnReadSuccess.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// Thrown when the prefix does not match, or when a chunk length is negative or runs past its
    /// enclosing range.
    /// </summary>
    class ChunkSerializerException : Exception
    {
        internal ChunkSerializerException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// チャンク形式の読み書きを行います。
    /// </summary>
    internal class ChunkSerializer
    {
        #region シリアライズ関数-----------------------------------------
        // シリアライズ
        internal static void Serialize(string path, string prefix, IChunkSerializable serializable)
        {
            // FileMode.Create truncates any existing file, and FileShare.None keeps other handles
            // out until writing ends.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write,
                FileShare.None))
            {
                // String prefixes are encoded as UTF-16 (Encoding.Unicode), so Unserialize must
                // get the same string for the bytes to match.
                Serialize(fs, Encoding.Unicode.GetBytes(prefix), serializable);
            }
        }

        // シリアライズ
        internal static void Serialize(Stream stream, string prefix, IChunkSerializable serializable)
        {
            Serialize(stream, Encoding.Unicode.GetBytes(prefix), serializable);
        }

        internal static void Serialize(Stream stream, byte[] prefix, IChunkSerializable serializable)
        {
            // プレフィックスの出力
            byte[] prefixbuffer = prefix;
            stream.Write(prefixbuffer, 0, prefixbuffer.Length);
            ChunkStream cstream = new ChunkStream(stream);
            cstream.WriteSerializableChunk(0, serializable);
        }
        #endregion

        #region アンシリアライズ関数-------------------------------------
        // アンシリアライズ
        internal static void Unserialize(string path, string prefix, IChunkSerializable serializable)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Unserialize(fs, Encoding.Unicode.GetBytes(prefix), serializable);
            }
        }

        internal static void Unserialize(byte[] bytes, string prefix, IChunkSerializable serializable)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                Unserialize(ms, Encoding.Unicode.GetBytes(prefix), serializable);
            }            
        }

        // アンシリアライズ
        internal static void Unserialize(Stream stream, string prefix, IChunkSerializable serializable)
        {
            Unserialize(stream, Encoding.Unicode.GetBytes(prefix), serializable);
        }

        internal static void Unserialize(Stream stream, byte[] prefix, IChunkSerializable serializable)
        {
            // プレフィックスチェック
            byte[] buffer = new byte[prefix.Length];
            // Reads prefix.Length bytes and compares them byte for byte, so a wrong signature
            // fails before any chunk is parsed.
            stream.Read(buffer, 0, buffer.Length);
            if (!buffer.SequenceEqual(prefix))
            {
                throw new ChunkSerializerException("この形式には対応していません。".Kana("この形式は使えません。"));
            }
            // 読み込みチャンク
            BinaryStream bstream = new BinaryStream(stream);
            // The root chunk id is read only to step past it; its value is not checked.
            bstream.ReadUshort();		// id
            int size = bstream.ReadInt();
            ReadChunkStart(bstream, size, serializable);
        }

        internal static void ReadChunkStart(BinaryStream stream, int length,
            IChunkSerializable serializable, object param = null)
        {
            // OnReadReady runs before the range checks, so it is called even when the chunk is
            // then rejected.
            serializable.OnReadReady();
            long p = stream.Stream.Position;
            long end = p + length;
            // A size written above int.MaxValue reads back negative and is rejected here. An end
            // past the stream length means the data is truncated.
            if (length < 0 || end > stream.Stream.Length)
            {
                throw new ChunkSerializerException("この形式には対応していません。".Kana("この形式は使えません。"));
            }
            while (p < end)
            {
                // チャンクのユーザー読み取りを行う
                ushort id = stream.ReadUshort();
                int size = stream.ReadInt();
                // Each child header is 6 bytes (2 for the id, 4 for the size). With p = 100 and
                // size 8, the next header starts at 114, and a child that would end beyond end is
                // rejected.
                long next = p + 2 + 4 + size;
                if (size < 0 || next > end)
                {
                    throw new ChunkSerializerException("この形式には対応していません。".Kana("この形式は使えません。"));
                }
                // The handler gets the payload size and may read any part of it, including none
                // for an id it does not know.
                serializable.OnReadChunk(stream, id, size, param);
                // ユーザーの読んだchunkサイズが一致するか確認する
                long cur = stream.Stream.Position;
                // Whatever the handler consumed, the position is reset to the declared end of the
                // child, so an under-read or over-read cannot misalign the next header.
                if (next != cur)
                {
                    // 次のチャンクのヘッダに移動する
                    stream.Stream.Position = next;
                }
                p = next;
            };
            // 次のチャンクのヘッダに移動する
            stream.Stream.Position = end;
            serializable.OnReadSuccess();
        }
        #endregion
    }
}
