using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 矩形で位置と大きさが決まる描画オブジェクトの基底クラス
    /// </summary>
    internal abstract class RectangularObject : DrawObject
    {
        /// <summary>矩形 (プロジェクト座標)</summary>
        internal RectangleF Rectangle { get; set; }

        internal override RectangleF GetBounds()
        {
            return this.Rectangle;
        }

        internal override RectangleF GetLocationBounds()
        {
            return this.Rectangle;
        }

        internal override bool HitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            PointF[] pts = { pt };
            deviceToProjectMatrix.TransformPoints(pts);
            return this.Rectangle.Contains(pts[0]);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            Rectangle = 1001,
            End = 2001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteRectangleFChunk((ushort)ChunkID.Rectangle, this.Rectangle);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Rectangle:
                    this.Rectangle = stream.ReadRectangleF();
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
