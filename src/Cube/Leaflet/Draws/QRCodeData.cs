/*
 * Holds the inputs for every kind of QR content at once and turns only the selected one into the
 * encoded string through Text. Each field is written as its own numbered chunk and read back by
 * chunk id, so a file keeps the inputs of kinds that are not selected. A field whose chunk is
 * missing keeps its initial value.
 */
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// QR コードにする内容。種類ごとの入力を持ち、選んだ種類の文字列を Text で返す。
    /// </summary>
    internal class QRCodeData : IChunkSerializable
    {
        /// <summary>
        /// 内容の種類。ファイルに保存されるので、既存の値は変えないこと。
        /// </summary>
        internal enum QRKind : byte
        {
            /// <summary>
            /// Kind is written as a byte and cast back when read. Any stored byte other than Url or
            /// MailAddress falls to the default branch of Text, which returns Other.
            /// </summary>
            Url = 0,
            MailAddress = 1,
            Other = 2,
        }

        /// <summary>種類</summary>
        internal QRKind Kind { get; set; }

        /// <summary>ホームページアドレス。最初は "http://" だけが入っている。</summary>
        internal string Url { get; set; } = "http://";

        /// <summary>メールアドレスの @ より前</summary>
        internal string MailAddress1 { get; set; } = "";

        /// <summary>メールアドレスの @ より後</summary>
        internal string MailAddress2 { get; set; } = "";

        /// <summary>その他の文字列</summary>
        internal string Other { get; set; } = "";

        /// <summary>
        /// QR コードにする文字列。メールアドレスは "mailto:" を付ける。
        /// </summary>
        internal string Text
        {
            get
            {
                switch (this.Kind)
                {
                    case QRKind.Url: return this.Url;
                    // Both halves are joined even when they are empty, so two empty halves give
                    // "mailto:@".
                    case QRKind.MailAddress: return "mailto:" + this.MailAddress1 + "@" + this.MailAddress2;
                    default: return this.Other;
                }
            }
        }

        /// <summary>写しを作る。</summary>
        internal QRCodeData Clone()
        {
            // MemberwiseClone copies the kind and the four string references. Strings are
            // immutable, so the copy and the source can be edited independently.
            return (QRCodeData)this.MemberwiseClone();
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// ファイルに保存されるので、既存の値は変えないこと。
        /// </summary>
        private enum ChunkID : ushort
        {
            Kind = 1,
            Url = 2,
            MailAddress1 = 3,
            MailAddress2 = 4,
            Other = 5,
        }

        /// <summary>
        /// Every field is written whatever Kind is, so switching kinds after loading still finds
        /// the earlier inputs.
        /// </summary>
        public void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteByteChunk((ushort)ChunkID.Kind, (byte)this.Kind);
            stream.WriteStringChunk((ushort)ChunkID.Url, this.Url);
            stream.WriteStringChunk((ushort)ChunkID.MailAddress1, this.MailAddress1);
            stream.WriteStringChunk((ushort)ChunkID.MailAddress2, this.MailAddress2);
            stream.WriteStringChunk((ushort)ChunkID.Other, this.Other);
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            // Ids not in ChunkID match no case and are ignored. Each string is read with its own
            // chunk's length.
            switch ((ChunkID)id)
            {
                case ChunkID.Kind:
                    this.Kind = (QRKind)stream.ReadByte();
                    break;
                case ChunkID.Url:
                    this.Url = stream.ReadString(length);
                    break;
                case ChunkID.MailAddress1:
                    this.MailAddress1 = stream.ReadString(length);
                    break;
                case ChunkID.MailAddress2:
                    this.MailAddress2 = stream.ReadString(length);
                    break;
                case ChunkID.Other:
                    this.Other = stream.ReadString(length);
                    break;
            }
        }

        /// <summary>
        /// Nothing is prepared or finished. Properties start at their initializer values before any
        /// chunk arrives.
        /// </summary>
        public void OnReadReady()
        {
        }

        public void OnReadSuccess()
        {
        }

        #endregion
    }
}
