/*
 * Holds the colour, width, dash style and end shapes used for lines and outlines. It builds a GDI+
 * pen from them and saves each value as its own small chunk. The defaults are black, width 5, and
 * the zero values of the dash and end-shape enums.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 線と図形の輪郭のペン
    /// </summary>
    internal class PenInfo : IChunkSerializable
    {
        internal PenInfo()
        {
            this.Color = Color.Black;
            // 5 project units, which is 0.5 mm at the 0.1 mm unit given for Width.
            this.Width = 5;
        }

        /// <summary>色</summary>
        internal Color Color { get; set; }

        /// <summary>太さ (プロジェクト座標、0.1mm)</summary>
        internal float Width { get; set; }

        /// <summary>線の種類</summary>
        internal PenDash Dash { get; set; }

        /// <summary>始点の形 (線だけが使う)</summary>
        internal PenAnchor StartAnchor { get; set; }

        /// <summary>終点の形 (線だけが使う)</summary>
        internal PenAnchor EndAnchor { get; set; }

        /// <summary>
        /// プロジェクト座標で描くペンを作る。呼び出し側で破棄すること。
        /// </summary>
        internal Pen CreatePen()
        {
            Pen pen = new Pen(this.Color, this.Width);
            // 点線の長さはペンの太さが単位です。
            switch (this.Dash)
            {
                // The pattern is scaled by the pen width, so Dash1 at width 5 gives 15 drawn and
                // 10 blank.
                case PenDash.Dot: pen.DashPattern = new float[] { 1, 1 }; break;
                case PenDash.Dash1: pen.DashPattern = new float[] { 3, 2 }; break;
                case PenDash.Dash2: pen.DashPattern = new float[] { 8, 3 }; break;
                case PenDash.DashDot: pen.DashPattern = new float[] { 6, 2, 1, 2 }; break;
            }
            // Any dash value not listed leaves the pen solid.
            return pen;
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// ファイルに保存されるので、既存の値は変えないこと。
        /// </summary>
        private enum ChunkID : ushort
        {
            Color = 1,
            Width = 2,
            Dash = 3,
            StartAnchor = 4,
            EndAnchor = 5,
        }

        public void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteColorChunk((ushort)ChunkID.Color, this.Color);
            stream.WriteFloatChunk((ushort)ChunkID.Width, this.Width);
            // The dash value and both end shapes are stored as one byte each and cast back to
            // their enums on read.
            stream.WriteByteChunk((ushort)ChunkID.Dash, (byte)this.Dash);
            stream.WriteByteChunk((ushort)ChunkID.StartAnchor, (byte)this.StartAnchor);
            stream.WriteByteChunk((ushort)ChunkID.EndAnchor, (byte)this.EndAnchor);
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            // Unknown ids are ignored, so a chunk missing from the file leaves that value as it
            // already was.
            switch ((ChunkID)id)
            {
                case ChunkID.Color:
                    this.Color = stream.ReadColor();
                    break;
                case ChunkID.Width:
                    this.Width = stream.ReadFloat();
                    break;
                case ChunkID.Dash:
                    this.Dash = (PenDash)stream.ReadByte();
                    break;
                case ChunkID.StartAnchor:
                    this.StartAnchor = (PenAnchor)stream.ReadByte();
                    break;
                case ChunkID.EndAnchor:
                    this.EndAnchor = (PenAnchor)stream.ReadByte();
                    break;
            }
        }

        /// <summary>
        /// There is nothing to prepare or finish; each value keeps its current setting until a
        /// chunk overwrites it.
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
