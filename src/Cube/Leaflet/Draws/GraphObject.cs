/*
 * Draws a graph, described by its data, inside the rotatable rectangle it inherits, and saves that
 * data as one nested chunk after the base class's chunks. Drawing applies the rotation, lets the
 * data draw itself into the rectangle, and then restores the graphics state. Reading replaces the
 * data object instead of filling the old one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common.Graph;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// グラフナビで作ったグラフ。矩形の中にグラフを描く。
    /// </summary>
    internal class GraphObject : RectangularObject
    {
        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.Graph; }
        }

        /// <summary>グラフの種類、項目、数値と設定</summary>
        internal GraphData Data { get; set; } = new GraphData();

        /// <summary>
        /// 矩形 (プロジェクト座標) をグラフの出力の大きさにして描く。文字の大きさもプロジェクト座標で決まる。
        /// </summary>
        internal override void Draw(DrawArgs args)
        {
            GraphicsState state = this.BeginRotation(args.G);
            // Each of X, Y, Width and Height is rounded to whole project units before the data
            // draws, so 10.4 × 20.6 becomes 10 × 21.
            this.Data.Draw(args.G, System.Drawing.Rectangle.Round(this.Rectangle));
            args.G.Restore(state);
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// Ids not listed here go to the base class in OnReadChunk, so they must not collide with
        /// ids the base classes read.
        /// </summary>
        protected new enum ChunkID : ushort
        {
            Data = 2001,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteSerializableChunk((ushort)ChunkID.Data, this.Data);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Data:
                    // 読み戻すたびに新しいデータにするので、前の描画で決めた目盛りなどは残らない。
                    this.Data = new GraphData();
                    ChunkSerializer.ReadChunkStart(stream, length, this.Data, null);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
