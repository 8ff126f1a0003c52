/*
 * Holds ruby text for a run of characters, together with auto-size and spacing settings, and saves
 * and loads them as id-tagged chunks. OnWriteChunk writes Text, AutoSize and Interval under their
 * ChunkID values, and OnReadChunk sets the matching field for each id it is given.
 */
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws.Texts.Data
{
    /// <summary>
    /// ルビクラス
    /// </summary>
    internal class Ruby : IChunkSerializable
    {
        /// <summary>
        /// These values are stored in files, so existing ids must keep their numbers.
        /// </summary>
        private enum ChunkID : ushort
        {
            Text = 1,
            CharAttr = 2,
            AutoSize = 3,
            Interval = 4
        }

        #region フィールド
        /// <summary>
        /// テキスト
        /// </summary>
        internal string Text = "";
        /// <summary>
        /// 自動サイズ調整するか
        /// </summary>
        internal bool AutoSize = true;
        /// <summary>
        /// ルビと文字の間隔
        /// </summary>
        internal float Interval;
        #endregion

        #region コンストラクタ
        internal Ruby()
        {
        }

        /// <summary>
        /// Copies every field; sharing the Text string is harmless since strings are immutable.
        /// </summary>
        internal Ruby(Ruby other)
        {
            this.Text = other.Text;
            this.AutoSize = other.AutoSize;
            this.Interval = other.Interval;
        }

        internal Ruby Clone()
        {
            return new Ruby(this);
        }
        #endregion

        #region IChunkSerializable メンバ

        public void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteStringChunk((ushort)ChunkID.Text, this.Text);
            stream.WriteBoolChunk((ushort)ChunkID.AutoSize, this.AutoSize);
            stream.WriteFloatChunk((ushort)ChunkID.Interval, this.Interval);
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            // Ids without a case are ignored here, and nothing is read from the stream for them.
            switch ((ChunkID)id)
            {
                case ChunkID.Text:
                    // The chunk length is passed through as the string's length.
                    this.Text = stream.ReadString(length);
                    break;
                case ChunkID.AutoSize:
                    this.AutoSize = stream.ReadBool();
                    break;
                case ChunkID.Interval:
                    this.Interval = stream.ReadFloat();
                    break;
            }
        }

        /// <summary>
        /// No post-read work is needed; a field whose chunk is absent keeps its default, so
        /// AutoSize stays true.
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
