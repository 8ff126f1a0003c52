using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// ページに置く描画オブジェクトの基底クラス
    /// </summary>
    internal abstract class DrawObject : IDisposable, IChunkSerializable
    {
        /// <summary>
        /// オブジェクトの種類。ファイルに保存されるので、既存の値は変えないこと。
        /// Begin はどの種類にも当たらない始まりの値です。
        /// </summary>
        internal enum DrawObjectKind : ushort
        {
            Begin = 0,
            ImageTemplate = 1,
        }

        /// <summary>
        /// 種類からオブジェクトを作る。知らない種類には null を返す。
        /// </summary>
        internal static DrawObject CreateFromKind(DrawObjectKind kind)
        {
            switch (kind)
            {
                case DrawObjectKind.ImageTemplate: return new ImageTemplateObject();
            }
            return null;
        }

        /// <summary>種類</summary>
        internal abstract DrawObjectKind Kind { get; }

        /// <summary>ロックされているか</summary>
        internal bool Lock { get; set; }

        /// <summary>
        /// オブジェクトを描画する。
        /// </summary>
        internal abstract void Draw(DrawArgs args);

        /// <summary>
        /// 描画される領域を取得する。
        /// </summary>
        internal abstract RectangleF GetBounds();

        /// <summary>
        /// 配置の基準になる領域を取得する。
        /// </summary>
        internal abstract RectangleF GetLocationBounds();

        /// <summary>
        /// デバイス座標の点がオブジェクトに当たるか
        /// </summary>
        internal abstract bool HitTest(PointF pt, Matrix deviceToProjectMatrix);

        /// <summary>
        /// デバイス座標の点に当たるハンドルを取得する。ハンドルを持たないオブジェクトは null を返す。
        /// </summary>
        internal virtual Anchor AnchorHitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            return null;
        }

        /// <summary>リソースの破棄</summary>
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// ファイルに保存されるので、既存の値は変えないこと。派生クラスの id は End から始める。
        /// </summary>
        protected enum ChunkID : ushort
        {
            Lock = 1,
            End = 1001,
        }

        public virtual void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteBoolChunk((ushort)ChunkID.Lock, this.Lock);
        }

        public virtual void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Lock:
                    this.Lock = stream.ReadBool();
                    break;
            }
        }

        public virtual void OnReadReady()
        {
        }

        public virtual void OnReadSuccess()
        {
        }

        #endregion
    }
}
