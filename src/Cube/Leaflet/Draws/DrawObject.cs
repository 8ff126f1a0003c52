/*
 * Base for objects on a page. CreateFromKind maps a stored kind number to a new instance when a
 * file is read. Each object owns an optional Effect, which the property setter and Dispose
 * release. The class supplies the default selection frame, plus helpers that convert between
 * device pixels and project coordinates for hit testing and handle drawing. The chunk methods
 * write the lock flag and the effect, writing the effect's kind before its content so the reader
 * can create it before filling it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws.Effects;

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
            Line = 2,
            Rectangle = 3,
            RoundedRectangle = 4,
            Arrow = 5,
            Triangle = 6,
            Ellipse = 7,
            EllipseBalloon = 8,
            CloudBalloon = 9,
            /// <summary>
            /// The stored numbers, not the declaration order, identify a kind: Text is 11 and Group
            /// is 10.
            /// </summary>
            Text = 11,
            Group = 10,
            TextArt2D = 12,
            TextArt3D = 13,
            Graph = 14,
            Image = 16,
            QRCode = 15,
        }

        /// <summary>
        /// 種類からオブジェクトを作る。知らない種類には null を返す。
        /// </summary>
        internal static DrawObject CreateFromKind(DrawObjectKind kind)
        {
            // The seven shape kinds share ShapeObject, which is given the kind; Begin and any
            // number without a case fall through to null.
            switch (kind)
            {
                case DrawObjectKind.ImageTemplate: return new ImageTemplateObject();
                case DrawObjectKind.Line: return new LineObject();
                case DrawObjectKind.Rectangle:
                case DrawObjectKind.RoundedRectangle:
                case DrawObjectKind.Arrow:
                case DrawObjectKind.Triangle:
                case DrawObjectKind.Ellipse:
                case DrawObjectKind.EllipseBalloon:
                case DrawObjectKind.CloudBalloon: return new ShapeObject(kind);
                case DrawObjectKind.Group: return new GroupObject();
                case DrawObjectKind.Graph: return new GraphObject();
                case DrawObjectKind.Image: return new ImageObject();
                case DrawObjectKind.QRCode: return new QRCodeObject();
                case DrawObjectKind.Text: return new Texts.TextObject();
                case DrawObjectKind.TextArt2D: return new TextArt2DObject();
                case DrawObjectKind.TextArt3D: return new TextArt3DObject();
            }
            return null;
        }

        /// <summary>種類</summary>
        internal abstract DrawObjectKind Kind { get; }

        /// <summary>ロックされているか</summary>
        internal bool Lock { get; set; }

        /// <summary>
        /// The chunk writer reads this field directly, bypassing the property.
        /// </summary>
        private Effect effect;

        /// <summary>エフェクト。ないときは null。替えると前のエフェクトは破棄する。</summary>
        internal Effect Effect
        {
            get { return this.effect; }
            set
            {
                // Only a different value releases the old effect; assigning the current effect
                // again keeps it, and assigning null releases it.
                if (this.effect != value)
                    TelbeRo.Common.Utility.ReleaseObj(ref this.effect);
                this.effect = value;
            }
        }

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
            // Returning null means the point hit no handle.
            return null;
        }

        /// <summary>
        /// オブジェクトを平行移動する。単位はプロジェクト座標 (0.1mm) です。
        /// </summary>
        internal abstract void Offset(float dx, float dy);

        /// <summary>
        /// 配置の基準になる領域を rect にする。挿入したときの位置と大きさに使う。
        /// </summary>
        internal abstract void SetLocationBounds(RectangleF rect);

        /// <summary>
        /// ハンドルをプロジェクト座標の点 pt まで動かして、大きさ、向き、形を変える。
        /// </summary>
        internal virtual void MoveAnchor(Anchor anchor, PointF pt)
        {
        }

        /// <summary>
        /// 選択枠とハンドルを描く。g はデバイス座標 (pixel) のままです。
        /// </summary>
        internal virtual void DrawSelection(Graphics g, Matrix projectToDeviceMatrix)
        {
            // The frame is a polygon of transformed corners rather than a rectangle, so it stays
            // right when the matrix rotates or skews.
            PointF[] pts = RectangleCorners(this.GetLocationBounds());
            projectToDeviceMatrix.TransformPoints(pts);
            using (Pen pen = new Pen(Color.FromArgb(0, 120, 215)) { DashStyle = DashStyle.Dash })
            {
                g.DrawPolygon(pen, pts);
            }
        }

        /// <summary>矩形の四隅 (左上から時計回り)</summary>
        protected static PointF[] RectangleCorners(RectangleF rc)
        {
            // DrawPolygon joins the points in this order; with y growing downward, top-left,
            // top-right, bottom-right, bottom-left runs clockwise on screen.
            return new PointF[] { new PointF(rc.Left, rc.Top), new PointF(rc.Right, rc.Top), new PointF(rc.Right, rc.Bottom), new PointF(rc.Left, rc.Bottom) };
        }

        /// <summary>ハンドルに当たるとみなす距離 (pixel)</summary>
        protected const float AnchorHitDistance = 5;

        /// <summary>
        /// デバイス座標の点 pt に当たるハンドルの番号を返す。devicePts はハンドルのデバイス座標。当たらなければ -1。
        /// </summary>
        protected static int FindAnchor(PointF pt, PointF[] devicePts)
        {
            for (int i = 0; i < devicePts.Length; i++)
            {
                // The test is a square of 5 pixels each way, not a circle: for a handle at
                // (100,100), (104,96) hits and (106,100) misses. When handles overlap, the lowest
                // index wins.
                if (Math.Abs(devicePts[i].X - pt.X) <= AnchorHitDistance && Math.Abs(devicePts[i].Y - pt.Y) <= AnchorHitDistance)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// プロジェクト座標の点をデバイス座標にする。deviceToProjectMatrix の逆変換を使う。
        /// </summary>
        protected static PointF[] ToDevice(Matrix deviceToProjectMatrix, params PointF[] pts)
        {
            // Inverting a clone leaves the caller's matrix intact. The points are converted in
            // place, so the caller's array changes and is also the one returned.
            using (Matrix m = deviceToProjectMatrix.Clone())
            {
                m.Invert();
                m.TransformPoints(pts);
            }
            return pts;
        }

        /// <summary>
        /// デバイス座標の点をプロジェクト座標にする。
        /// </summary>
        protected static PointF ToProject(Matrix deviceToProjectMatrix, PointF pt)
        {
            PointF[] pts = { pt };
            // TransformPoints works on arrays, so the point is wrapped in a one-element array.
            deviceToProjectMatrix.TransformPoints(pts);
            return pts[0];
        }

        /// <summary>
        /// デバイスの長さ (pixel) をプロジェクト座標の長さにする。
        /// </summary>
        protected static float ToProjectLength(Matrix deviceToProjectMatrix, float length)
        {
            PointF[] v = { new PointF(length, 0) };
            // TransformVectors ignores translation, so only scale and rotation act: with a scale
            // of 0.5, 5 pixels become 2.5. Only a horizontal vector is measured, so unequal x and
            // y scales give the length along x.
            deviceToProjectMatrix.TransformVectors(v);
            return (float)Math.Sqrt(v[0].X * v[0].X + v[0].Y * v[0].Y);
        }

        /// <summary>
        /// ハンドルを白い小さな四角で描く。pt はデバイス座標。
        /// </summary>
        protected static void DrawAnchor(Graphics g, PointF pt)
        {
            // A 7 by 7 square centred on pt, 3.5 pixels each way.
            RectangleF rc = new RectangleF(pt.X - 3.5f, pt.Y - 3.5f, 7, 7);
            g.FillRectangle(Brushes.White, rc);
            using (Pen pen = new Pen(Color.FromArgb(64, 64, 64)))
            {
                g.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
            }
        }

        /// <summary>リソースの破棄</summary>
        protected virtual void Dispose(bool disposing)
        {
            // Going through the setter releases the effect and leaves the field null.
            if (disposing)
                this.Effect = null;
        }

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
            EffectKind = 2,
            Effect = 3,
            End = 1001,
        }

        public virtual void OnWriteChunk(ChunkStream stream)
        {
            // Lock is always written, but the two effect chunks only when an effect exists, so a
            // file without them reads back with no effect.
            stream.WriteBoolChunk((ushort)ChunkID.Lock, this.Lock);
            // エフェクトは、種類を先に書いてから中身を入れ子で書く。
            if (this.effect != null)
            {
                stream.WriteIntChunk((ushort)ChunkID.EffectKind, (int)this.effect.Kind);
                stream.WriteSerializableChunk((ushort)ChunkID.Effect, this.effect);
            }
        }

        public virtual void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Lock:
                    this.Lock = stream.ReadBool();
                    break;
                case ChunkID.EffectKind:
                    // Assigning through the property releases any effect created earlier for this
                    // object.
                    this.Effect = Effect.CreateFromKind((Effect.EffectKind)stream.ReadInt());
                    break;
                case ChunkID.Effect:
                    // Without an earlier EffectKind chunk there is no effect to fill, so the
                    // content is not read here; ids without a case are not handled in this method.
                    if (this.effect != null)
                        ChunkSerializer.ReadChunkStart(stream, length, this.effect, null);
                    break;
            }
        }

        public virtual void OnReadReady()
        {
            // Read back over an existing object (undo), an object stored without an effect has none.
            this.Effect = null;
        }

        public virtual void OnReadSuccess()
        {
        }

        #endregion
    }
}
