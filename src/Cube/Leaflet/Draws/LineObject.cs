/*
 * Draws a straight segment between two project points, with an optional shape at each end sized
 * from the pen width. Bounds, hit testing, anchor dragging and moving all work on the two end
 * points. The drawn bounds are widened for the pen and for any end shape. Filled end shapes
 * shorten the drawn segment so that it does not stick out past the shape's tip. The points and the
 * pen are saved after the base class's chunks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 直線。両端に矢印などの形を付けられる。
    /// </summary>
    internal class LineObject : DrawObject
    {
        internal LineObject()
        {
            this.Pen = new PenInfo();
        }

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.Line; }
        }

        /// <summary>始点 (プロジェクト座標)</summary>
        internal PointF StartPoint { get; set; }

        /// <summary>終点 (プロジェクト座標)</summary>
        internal PointF EndPoint { get; set; }

        /// <summary>ペン</summary>
        internal PenInfo Pen { get; set; }

        /// <summary>端の形の長さ。ペンの太さから決める。</summary>
        private float HeadLength
        {
            // With the default width of 5 the length is 5 * 3 + 15 = 30 project units.
            get { return this.Pen.Width * 3 + 15; }
        }

        internal override void Draw(DrawArgs args)
        {
            PointF s = this.StartPoint, e = this.EndPoint;
            float dx = e.X - s.X, dy = e.Y - s.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            // A zero-length line draws nothing, which also keeps u from dividing by zero.
            if (len == 0)
                return;
            // u は始点から終点への単位ベクトル
            PointF u = new PointF(dx / len, dy / len);
            float l = this.HeadLength;
            using (Pen pen = this.Pen.CreatePen())
            using (Brush brush = new SolidBrush(this.Pen.Color))
            {
                // 塗りつぶす矢印の下では、線がはみ出ないように線を短くする。
                float cutStart = IsFilledArrow(this.Pen.StartAnchor) ? Math.Min(l / 2, len / 2) : 0;
                // Each cut is half the head length, capped at half the line, so the two cuts never
                // cross. With a head length of 30, a 40-long line is cut 15 at each filled end,
                // and a 20-long line is cut 10.
                float cutEnd = IsFilledArrow(this.Pen.EndAnchor) ? Math.Min(l / 2, len / 2) : 0;
                args.G.DrawLine(pen, s.X + u.X * cutStart, s.Y + u.Y * cutStart, e.X - u.X * cutEnd, e.Y - u.Y * cutEnd);
                // The start gets the reversed direction, so u always points outward at the end
                // being drawn.
                this.DrawHead(args.G, brush, this.Pen.StartAnchor, s, new PointF(-u.X, -u.Y));
                this.DrawHead(args.G, brush, this.Pen.EndAnchor, e, u);
            }
        }

        private static bool IsFilledArrow(PenAnchor anchor)
        {
            return anchor == PenAnchor.TriangleArrow || anchor == PenAnchor.InsetArrow;
        }

        /// <summary>
        /// 端 p に形を描く。u は線の外向きの単位ベクトル。
        /// </summary>
        private void DrawHead(Graphics g, Brush brush, PenAnchor anchor, PointF p, PointF u)
        {
            // h is the half-width of a head, 0.45 of its length, for example 13.5 for a length of
            // 30.
            float l = this.HeadLength, h = l * 0.45f;
            // n is u turned a quarter turn, giving the sideways axis.
            PointF n = new PointF(-u.Y, u.X);
            // at(back, side) steps back along the line from p and sideways along n; a negative
            // back goes past the end.
            Func<float, float, PointF> at = (back, side) => new PointF(p.X - u.X * back + n.X * side, p.Y - u.Y * back + n.Y * side);
            switch (anchor)
            {
                case PenAnchor.TriangleArrow:
                    g.FillPolygon(brush, new PointF[] { p, at(l, h), at(l, -h) });
                    break;
                case PenAnchor.InsetArrow:
                    // The fourth point lies on the axis at 0.7 of the length, notching the back of
                    // the triangle.
                    g.FillPolygon(brush, new PointF[] { p, at(l, h), at(l * 0.7f, 0), at(l, -h) });
                    break;
                case PenAnchor.LineArrow:
                    using (Pen pen = new Pen(this.Pen.Color, this.Pen.Width) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                    {
                        g.DrawLine(pen, p, at(l, h));
                        g.DrawLine(pen, p, at(l, -h));
                    }
                    break;
                case PenAnchor.Circle:
                    // The circle is centred on the end point, with diameter 2h.
                    g.FillEllipse(brush, p.X - h, p.Y - h, h * 2, h * 2);
                    break;
                case PenAnchor.Square:
                    // The square is centred on the end point, with side 2h, and turned with the
                    // line.
                    g.FillPolygon(brush, new PointF[] { at(h, h), at(-h, h), at(-h, -h), at(h, -h) });
                    break;
            }
        }

        internal override RectangleF GetBounds()
        {
            RectangleF rc = this.GetLocationBounds();
            float m = this.Pen.Width / 2;
            if (this.Pen.StartAnchor != PenAnchor.None || this.Pen.EndAnchor != PenAnchor.None)
                m += this.HeadLength * 1.2f;
            rc.Inflate(m, m);
            return rc;
        }

        internal override RectangleF GetLocationBounds()
        {
            PointF s = this.StartPoint, e = this.EndPoint;
            // Only the two points count here; the pen and the end shapes are left out.
            return RectangleF.FromLTRB(Math.Min(s.X, e.X), Math.Min(s.Y, e.Y), Math.Max(s.X, e.X), Math.Max(s.Y, e.Y));
        }

        internal override bool HitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            PointF p = ToProject(deviceToProjectMatrix, pt), s = this.StartPoint, e = this.EndPoint;
            float dx = e.X - s.X, dy = e.Y - s.Y, len2 = dx * dx + dy * dy;
            // 線分の上で p にいちばん近い点までの距離
            float t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - s.X) * dx + (p.Y - s.Y) * dy) / len2));
            float qx = s.X + dx * t - p.X, qy = s.Y + dy * t - p.Y;
            // The tolerance is half the pen width or 4 device units in project units, whichever is
            // larger, so thin lines can still be hit; squared distances avoid a square root.
            float d = Math.Max(this.Pen.Width / 2, ToProjectLength(deviceToProjectMatrix, 4));
            return qx * qx + qy * qy <= d * d;
        }

        internal override Anchor AnchorHitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            int i = FindAnchor(pt, ToDevice(deviceToProjectMatrix, this.StartPoint, this.EndPoint));
            // Index 0 is the start and 1 is the end, which MoveAnchor uses to pick the point to
            // move.
            return i < 0 ? null : new Anchor(AnchorType.Change, i);
        }

        internal override void MoveAnchor(Anchor anchor, PointF pt)
        {
            if (anchor.Type != AnchorType.Change)
                return;
            // Any index other than 0 moves the end point.
            if (anchor.Index == 0)
                this.StartPoint = pt;
            else
                this.EndPoint = pt;
        }

        internal override void Offset(float dx, float dy)
        {
            this.StartPoint = new PointF(this.StartPoint.X + dx, this.StartPoint.Y + dy);
            this.EndPoint = new PointF(this.EndPoint.X + dx, this.EndPoint.Y + dy);
        }

        internal override void SetLocationBounds(RectangleF rect)
        {
            // The line is laid along the rectangle's top-left to bottom-right diagonal, so a line
            // that rose left to right comes back falling.
            this.StartPoint = new PointF(rect.Left, rect.Top);
            this.EndPoint = new PointF(rect.Right, rect.Bottom);
        }

        internal override void DrawSelection(Graphics g, Matrix projectToDeviceMatrix)
        {
            PointF[] pts = { this.StartPoint, this.EndPoint };
            projectToDeviceMatrix.TransformPoints(pts);
            DrawAnchor(g, pts[0]);
            DrawAnchor(g, pts[1]);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            StartPoint = 1001,
            EndPoint = 1002,
            Pen = 1003,
            End = 2001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WritePointFChunk((ushort)ChunkID.StartPoint, this.StartPoint);
            stream.WritePointFChunk((ushort)ChunkID.EndPoint, this.EndPoint);
            stream.WriteSerializableChunk((ushort)ChunkID.Pen, this.Pen);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.StartPoint:
                    this.StartPoint = stream.ReadPointF();
                    break;
                case ChunkID.EndPoint:
                    this.EndPoint = stream.ReadPointF();
                    break;
                case ChunkID.Pen:
                    ChunkSerializer.ReadChunkStart(stream, length, this.Pen, null);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
