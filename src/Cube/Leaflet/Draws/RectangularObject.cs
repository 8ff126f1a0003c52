/*
 * Base for drawing objects placed by an unrotated rectangle plus a clockwise angle about its
 * center. A rotation matrix, rebuilt on each call from Angle and Center, maps unrotated
 * coordinates to page (project) coordinates. Rotate, Unrotate, RotatedBounds and BeginRotation all
 * use this matrix, so drawing, hit tests and handles agree. A drag runs AnchorHitTest on a device
 * point, then MoveAnchor on a project point, which is unrotated to resize the rectangle or turned
 * into a new angle. Subclasses draw between BeginRotation and Restore.
 */
using System;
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
        /// <summary>矩形 (プロジェクト座標)。回転する前の矩形です。</summary>
        internal RectangleF Rectangle { get; set; }

        /// <summary>回転角度 (度、時計回り)。矩形の中心のまわりに回す。</summary>
        internal float Angle { get; set; }

        /// <summary>矩形の中心</summary>
        protected PointF Center
        {
            get
            {
                RectangleF rc = this.Rectangle;
                return new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
            }
        }

        /// <summary>
        /// 回転前の座標からページの座標への行列を作る。呼び出し側で破棄すること。
        /// </summary>
        protected Matrix CreateRotationMatrix()
        {
            // The matrix is built from the current Angle and Center, so it matches the rectangle
            // as it is at the moment of the call.
            Matrix m = new Matrix();
            m.RotateAt(this.Angle, this.Center);
            return m;
        }

        /// <summary>
        /// 回転前の座標の点をページの座標にする。pts を書き換えて返す。
        /// </summary>
        protected PointF[] Rotate(params PointF[] pts)
        {
            using (Matrix m = this.CreateRotationMatrix())
            {
                // TransformPoints writes into the caller's array, which is why Rotate returns the
                // same array it was given.
                m.TransformPoints(pts);
            }
            return pts;
        }

        /// <summary>
        /// ページの座標の点を回転前の座標にする。
        /// </summary>
        protected PointF Unrotate(PointF pt)
        {
            PointF[] pts = { pt };
            using (Matrix m = this.CreateRotationMatrix())
            {
                // Inverting the matrix gives the page-to-unrotated mapping. With Angle 0 the point
                // comes back unchanged.
                m.Invert();
                m.TransformPoints(pts);
            }
            return pts[0];
        }

        /// <summary>
        /// 回転前の座標の矩形 rc を回転させたときの、軸に沿った外接矩形
        /// </summary>
        protected RectangleF RotatedBounds(RectangleF rc)
        {
            // The rectangle's corners are rotated, then their minimum and maximum are taken. For
            // example, a 100×50 rectangle at 90 degrees gives bounds 50 wide and 100 tall about
            // the same center.
            PointF[] pts = this.Rotate(RectangleCorners(rc));
            float l = pts[0].X, t = pts[0].Y, r = l, b = t;
            foreach (PointF p in pts)
            {
                l = Math.Min(l, p.X); t = Math.Min(t, p.Y);
                r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
            }
            return RectangleF.FromLTRB(l, t, r, b);
        }

        /// <summary>
        /// g に回転を掛ける。描き終えたら戻り値で g.Restore すること。
        /// </summary>
        protected GraphicsState BeginRotation(Graphics g)
        {
            // Save is called before the multiply, so Restore also undoes any transforms the caller
            // adds later, as TextArt2DObject.Draw does.
            GraphicsState state = g.Save();
            using (Matrix m = this.CreateRotationMatrix())
            {
                g.MultiplyTransform(m);
            }
            return state;
        }

        internal override RectangleF GetBounds()
        {
            return this.RotatedBounds(this.Rectangle);
        }

        internal override RectangleF GetLocationBounds()
        {
            return this.RotatedBounds(this.Rectangle);
        }

        internal override void Offset(float dx, float dy)
        {
            RectangleF rc = this.Rectangle;
            rc.Offset(dx, dy);
            this.Rectangle = rc;
        }

        internal override void SetLocationBounds(RectangleF rect)
        {
            // Angle is left unchanged. rect becomes the unrotated rectangle.
            this.Rectangle = rect;
        }

        internal override bool HitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            // The point goes from device to project to unrotated coordinates, so a plain Contains
            // on the unrotated rectangle tests the rotated shape.
            return this.Rectangle.Contains(this.Unrotate(ToProject(deviceToProjectMatrix, pt)));
        }

        /// <summary>
        /// ハンドルのデバイス座標。0..7 は大きさ (左上から時計回りに上、右上、右、右下、下、左下、左)、
        /// 8 は上辺の中央から回転した上向きに 20 pixel 離れた回転のハンドル。
        /// </summary>
        private PointF[] GetAnchorPoints(Matrix projectToDeviceMatrix)
        {
            RectangleF rc = this.Rectangle;
            float cx = rc.X + rc.Width / 2, cy = rc.Y + rc.Height / 2;
            // pts[8] is overwritten below from pts[1] once the up direction is known in device
            // coordinates.
            PointF[] pts = this.Rotate(
                new PointF(rc.Left, rc.Top), new PointF(cx, rc.Top), new PointF(rc.Right, rc.Top), new PointF(rc.Right, cy),
                new PointF(rc.Right, rc.Bottom), new PointF(cx, rc.Bottom), new PointF(rc.Left, rc.Bottom), new PointF(rc.Left, cy),
                PointF.Empty);
            projectToDeviceMatrix.TransformPoints(pts);
            double a = this.Angle * Math.PI / 180;
            // (sin a, −cos a) is the rotated up direction with y pointing down. It is (0, −1) at 0
            // degrees and (1, 0) at 90 degrees.
            PointF[] up = { new PointF((float)Math.Sin(a), (float)-Math.Cos(a)) };
            projectToDeviceMatrix.TransformVectors(up);
            // Dividing by the transformed length makes the rotate handle sit 20 device pixels away
            // at any zoom.
            float len = (float)Math.Sqrt(up[0].X * up[0].X + up[0].Y * up[0].Y);
            pts[8] = new PointF(pts[1].X + up[0].X / len * 20, pts[1].Y + up[0].Y / len * 20);
            return pts;
        }

        internal override Anchor AnchorHitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            PointF[] pts;
            // A clone is inverted so that the caller's deviceToProjectMatrix stays unmodified.
            using (Matrix m = deviceToProjectMatrix.Clone())
            {
                m.Invert();
                pts = this.GetAnchorPoints(m);
            }
            int i = FindAnchor(pt, pts);
            if (i < 0)
                return null;
            // Index 8 is the rotate handle. Indices 0 to 7 resize.
            return new Anchor(i == 8 ? AnchorType.Rotate : AnchorType.Resize, i);
        }

        internal override void MoveAnchor(Anchor anchor, PointF pt)
        {
            PointF c = this.Center;
            if (anchor.Type == AnchorType.Rotate)
            {
                // 上向きが 0 度、時計回り
                float angle = (float)(Math.Atan2(pt.X - c.X, c.Y - pt.Y) * 180 / Math.PI);
                this.Angle = angle < 0 ? angle + 360 : angle;
                return;
            }
            if (anchor.Type != AnchorType.Resize)
                return;

            // 回転前の座標で、掴んだ辺を pt に動かす。反対側の辺は動かない。
            PointF p = this.Unrotate(pt);
            RectangleF rc = this.Rectangle;
            float l = rc.Left, t = rc.Top, r = rc.Right, b = rc.Bottom;
            int i = anchor.Index;
            // Left moves for 0, 6 and 7, right for 2, 3 and 4, top for 0, 1 and 2, bottom for 4, 5
            // and 6. A corner handle therefore moves two edges and a side handle one.
            if (i == 0 || i == 6 || i == 7) l = MoveEdge(r, p.X);
            if (i == 2 || i == 3 || i == 4) r = MoveEdge(l, p.X);
            if (i == 0 || i == 1 || i == 2) t = MoveEdge(b, p.Y);
            if (i == 4 || i == 5 || i == 6) b = MoveEdge(t, p.Y);
            // Min and Max let an edge be dragged past the fixed one. For example, dragging the
            // left handle of a rectangle spanning 0 to 100 over to 150 gives a rectangle spanning
            // 100 to 150.
            RectangleF local = RectangleF.FromLTRB(Math.Min(l, r), Math.Min(t, b), Math.Max(l, r), Math.Max(t, b));

            // 新しい中心をページの座標にして、そこを中心に置き直す。こうすると回転していても反対側のハンドルがページの上で動かない。
            PointF nc = this.Rotate(new PointF(local.X + local.Width / 2, local.Y + local.Height / 2))[0];
            // Only the position changes here. The width and height are already final in local.
            this.Rectangle = new RectangleF(nc.X - local.Width / 2, nc.Y - local.Height / 2, local.Width, local.Height);
        }

        /// <summary>
        /// 動かす辺の位置 v を、動かない辺 fixedEdge から 1 以上離す。
        /// </summary>
        private static float MoveEdge(float fixedEdge, float v)
        {
            // For example, with fixedEdge 100: v = 100.4 gives 101, v = 99.5 gives 99, and v = 100
            // exactly gives 101.
            if (Math.Abs(v - fixedEdge) < 1)
                return v < fixedEdge ? fixedEdge - 1 : fixedEdge + 1;
            return v;
        }

        internal override void DrawSelection(Graphics g, Matrix projectToDeviceMatrix)
        {
            // The frame and the handles use the same matrix, so the handles sit on the dashed
            // rotated frame.
            PointF[] frame = this.Rotate(RectangleCorners(this.Rectangle));
            projectToDeviceMatrix.TransformPoints(frame);
            PointF[] pts = this.GetAnchorPoints(projectToDeviceMatrix);
            using (Pen pen = new Pen(Color.FromArgb(0, 120, 215)) { DashStyle = DashStyle.Dash })
            {
                g.DrawPolygon(pen, frame);
            }
            using (Pen pen = new Pen(Color.FromArgb(64, 64, 64)))
            {
                // A line joins the top-center handle to the round rotate handle, which is 8 device
                // pixels across.
                g.DrawLine(pen, pts[1], pts[8]);
                RectangleF rc = new RectangleF(pts[8].X - 4, pts[8].Y - 4, 8, 8);
                g.FillEllipse(Brushes.White, rc);
                g.DrawEllipse(pen, rc);
            }
            // Only the eight resize handles go through DrawAnchor. Index 8 is the circle drawn
            // above.
            for (int i = 0; i < 8; i++)
                DrawAnchor(g, pts[i]);
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// Derived classes start their own ids at End, 2001.
        /// </summary>
        protected new enum ChunkID : ushort
        {
            Rectangle = 1001,
            Angle = 1002,
            End = 2001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            // The base chunks are written first, then the rectangle and the angle.
            base.OnWriteChunk(stream);
            stream.WriteRectangleFChunk((ushort)ChunkID.Rectangle, this.Rectangle);
            stream.WriteFloatChunk((ushort)ChunkID.Angle, this.Angle);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Rectangle:
                    this.Rectangle = stream.ReadRectangleF();
                    break;
                case ChunkID.Angle:
                    this.Angle = stream.ReadFloat();
                    break;
                // Unknown ids are passed on to DrawObject, and derived classes send here the ids
                // they do not own.
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
