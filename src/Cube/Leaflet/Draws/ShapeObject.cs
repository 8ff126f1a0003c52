/*
 * Draws closed shapes from a per-kind path built in unrotated project coordinates. Filling,
 * outlining, bounds and hit testing all reuse CreatePath. The two balloon kinds also own a
 * TextObject, whose rectangle and angle are recomputed from the shape each time GetTextObject is
 * called. They also have a tail point, stored as a fraction of the rectangle, with its own drag
 * handle. The fill is a tile texture when BrushTile is set, otherwise BrushColor unless it is
 * fully transparent, and the outline is drawn over the fill.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Properties;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 閉じた図形 (矩形、角丸矩形、矢印、三角形、楕円、楕円の吹き出し、雲の吹き出し)
    /// </summary>
    internal class ShapeObject : RectangularObject, IContainTextObject
    {
        private readonly DrawObjectKind kind;

        /// <summary>吹き出しの中の文字。吹き出しでない図形は持たない。</summary>
        private TextObject textObject;

        /// <summary>塗りに使えるタイルの画像。BrushTile はこの番号です。</summary>
        internal static readonly Bitmap[] Tiles = { Resources.BrushTile0, Resources.BrushTile1, Resources.BrushTile2, Resources.BrushTile3 };

        internal ShapeObject(DrawObjectKind kind)
        {
            // kind is fixed at construction, and whether a TextObject exists depends on it.
            // Reading a file never creates one.
            this.kind = kind;
            this.Pen = new PenInfo();
            this.BrushColor = Color.White;
            this.BrushTile = -1;
            // The default tail sits 20% across and 40% below the bottom edge. For a 100×50
            // rectangle at (0, 0) that is (20, 70).
            this.TailPoint = new PointF(0.2f, 1.4f);
            if (this.IsBalloon)
                this.textObject = new TextObject();
        }

        /// <summary>
        /// 吹き出しの中の文字。枠は吹き出しの楕円に収まる矩形で、吹き出しと一緒に回る。吹き出しでない図形は null を返す。
        /// </summary>
        public TextObject GetTextObject()
        {
            if (this.textObject != null)
            {
                RectangleF rc = this.Rectangle;
                // Shrinking by 15% on every side keeps 70% of each size. A 100×50 balloon at (0,
                // 0) gets a 70×35 text box at (15, 7.5).
                rc.Inflate(-rc.Width * 0.15f, -rc.Height * 0.15f);
                this.textObject.Rectangle = rc;
                // Both rectangles share one center, so giving the text the same angle rotates it
                // about the same point as the balloon.
                this.textObject.Angle = this.Angle;
            }
            return this.textObject;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                TelbeRo.Common.Utility.ReleaseObj(ref this.textObject);
            base.Dispose(disposing);
        }

        internal override DrawObjectKind Kind
        {
            get { return this.kind; }
        }

        /// <summary>輪郭のペン (端の形は使わない)</summary>
        internal PenInfo Pen { get; set; }

        /// <summary>塗りつぶしの色。Color.Empty か透明なら塗らない。</summary>
        internal Color BrushColor { get; set; }

        /// <summary>塗りつぶしのタイル (Tiles の番号)。-1 ならタイルを使わず BrushColor で塗る。</summary>
        internal int BrushTile { get; set; }

        /// <summary>
        /// 吹き出しの先の位置。矩形の左上を (0, 0)、右下を (1, 1) とした割合なので、大きさを変えても同じ所にある。
        /// </summary>
        internal PointF TailPoint { get; set; }

        private bool IsBalloon
        {
            get { return this.kind == DrawObjectKind.EllipseBalloon || this.kind == DrawObjectKind.CloudBalloon; }
        }

        /// <summary>吹き出しの先 (回転前のプロジェクト座標)</summary>
        private PointF TailLocation
        {
            get
            {
                RectangleF rc = this.Rectangle;
                // Fractions outside 0 to 1 put the tail outside the rectangle, as the default
                // does.
                return new PointF(rc.X + rc.Width * this.TailPoint.X, rc.Y + rc.Height * this.TailPoint.Y);
            }
        }

        /// <summary>
        /// 図形のパスを回転前のプロジェクト座標で作る。呼び出し側で破棄すること。
        /// </summary>
        internal GraphicsPath CreatePath()
        {
            RectangleF rc = this.Rectangle;
            float l = rc.Left, t = rc.Top, r = rc.Right, b = rc.Bottom, w = rc.Width, h = rc.Height;
            float cx = l + w / 2, cy = t + h / 2;
            // Winding fill keeps areas where figures overlap filled instead of alternating them
            // out.
            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            switch (this.kind)
            {
                case DrawObjectKind.RoundedRectangle:
                    // The corner arcs use a diameter of 30% of the shorter side. A rectangle with
                    // no size goes to the default plain rectangle.
                    float d = Math.Min(w, h) * 0.3f;
                    if (d <= 0)
                        goto default;
                    // Corners are added clockwise from the top left. The path joins each arc's end
                    // to the next arc's start with a straight edge.
                    path.AddArc(l, t, d, d, 180, 90);
                    path.AddArc(r - d, t, d, d, 270, 90);
                    path.AddArc(r - d, b - d, d, d, 0, 90);
                    path.AddArc(l, b - d, d, d, 90, 90);
                    path.CloseFigure();
                    break;
                case DrawObjectKind.Arrow:
                    // The shaft covers the middle half of the height and 60% of the width, and the
                    // head points right. At w = 100 the head starts at l + 60.
                    float x = l + w * 0.6f;
                    path.AddPolygon(new PointF[] {
                        new PointF(l, t + h * 0.25f), new PointF(x, t + h * 0.25f), new PointF(x, t), new PointF(r, cy),
                        new PointF(x, b), new PointF(x, b - h * 0.25f), new PointF(l, b - h * 0.25f) });
                    break;
                case DrawObjectKind.Triangle:
                    path.AddPolygon(new PointF[] { new PointF(cx, t), new PointF(r, b), new PointF(l, b) });
                    break;
                case DrawObjectKind.Ellipse:
                    path.AddEllipse(rc);
                    break;
                case DrawObjectKind.EllipseBalloon:
                    {
                        // 吹き出しの先の方向を空けて楕円の弧を描き、先へ線を引いて閉じる。
                        PointF tail = this.TailLocation;
                        float a = (float)(Math.Atan2(tail.Y - cy, tail.X - cx) * 180 / Math.PI);
                        // The arc starts 12 degrees past the tail direction and sweeps 336
                        // degrees. This leaves a 24-degree gap facing the tail.
                        path.AddArc(rc, a + 12, 336);
                        // A line from the arc's end to the tail, then CloseFigure back to the
                        // arc's start, forms the pointed tail.
                        path.AddLine(path.GetLastPoint(), tail);
                        path.CloseFigure();
                    }
                    break;
                case DrawObjectKind.CloudBalloon:
                    {
                        // 少し内側の楕円の上に点を並べ、となりの点の間を外へふくらむ半円でつなぐ。
                        const int count = 10;
                        // The points lie on an ellipse spanning 80% of the rectangle, so the
                        // outward bumps reach out toward its edge.
                        float rx = w * 0.4f, ry = h * 0.4f;
                        // There are count + 1 points, so pts[count] equals pts[0] and the last
                        // bump closes the ring.
                        PointF[] pts = new PointF[count + 1];
                        for (int i = 0; i <= count; i++)
                        {
                            double th = Math.PI * 2 * i / count;
                            pts[i] = new PointF(cx + rx * (float)Math.Cos(th), cy + ry * (float)Math.Sin(th));
                        }
                        for (int i = 0; i < count; i++)
                        {
                            float mx = (pts[i].X + pts[i + 1].X) / 2, my = (pts[i].Y + pts[i + 1].Y) / 2;
                            // rr is half the distance between neighbouring points. For 100×100, rx
                            // is 40, the chord is about 24.7 and each bump's radius is about 12.4.
                            float dx = pts[i].X - mx, dy = pts[i].Y - my, rr = (float)Math.Sqrt(dx * dx + dy * dy);
                            if (rr > 0)
                                path.AddArc(mx - rr, my - rr, rr * 2, rr * 2, (float)(Math.Atan2(dy, dx) * 180 / Math.PI), 180);
                        }
                        path.CloseFigure();
                        // 雲の縁から吹き出しの先へ、だんだん小さくなる円を並べる。
                        PointF tail = this.TailLocation;
                        // Dividing by the width and height makes ta the ellipse's parameter angle,
                        // so edge lands on the outer ellipse on the straight line toward the tail.
                        // Max(…, 1) avoids dividing by zero.
                        double ta = Math.Atan2((tail.Y - cy) / Math.Max(h, 1), (tail.X - cx) / Math.Max(w, 1));
                        PointF edge = new PointF(cx + w / 2 * (float)Math.Cos(ta), cy + h / 2 * (float)Math.Sin(ta));
                        float size = Math.Min(w, h);
                        for (int i = 1; i <= 3; i++)
                        {
                            // Circles sit at 1/3, 2/3 and the full way to the tail, with radii of
                            // 8%, 6% and 4% of the shorter side. For 100×50 the radii are 4, 3 and
                            // 2, and the last circle is centered on the tail.
                            float k = i / 3f, cr = size * (0.1f - 0.02f * i);
                            path.AddEllipse(edge.X + (tail.X - edge.X) * k - cr, edge.Y + (tail.Y - edge.Y) * k - cr, cr * 2, cr * 2);
                        }
                    }
                    break;
                default:
                    path.AddRectangle(rc);
                    break;
            }
            return path;
        }

        internal override void Draw(DrawArgs args)
        {
            GraphicsState state = this.BeginRotation(args.G);
            using (GraphicsPath path = this.CreatePath())
            {
                // A tile index takes precedence over BrushColor. It indexes Tiles directly, so it
                // must be below Tiles.Length.
                if (this.BrushTile >= 0)
                {
                    // タイルの 1 pixel を 96dpi の 1 pixel の大きさ (プロジェクト座標で 254 / 96) にする。
                    using (TextureBrush brush = new TextureBrush(Tiles[this.BrushTile]))
                    {
                        brush.ScaleTransform(254f / 96, 254f / 96);
                        args.G.FillPath(brush, path);
                    }
                }
                else if (this.BrushColor.A != 0)
                {
                    using (Brush brush = new SolidBrush(this.BrushColor))
                        args.G.FillPath(brush, path);
                }
                // The outline is drawn after the fill so the pen stays on top.
                using (Pen pen = this.Pen.CreatePen())
                    args.G.DrawPath(pen, path);
            }
            // The rotation is restored before the text is drawn. The text uses the Rectangle and
            // Angle that GetTextObject sets just before drawing.
            args.G.Restore(state);
            if (this.textObject != null)
                this.GetTextObject().Draw(args);
        }

        internal override RectangleF GetBounds()
        {
            using (GraphicsPath path = this.CreatePath())
            {
                // The union covers tails and cloud circles that reach outside the rectangle. Half
                // the pen width is added on each side because strokes are centered on the path.
                RectangleF rc = RectangleF.Union(path.GetBounds(), this.Rectangle);
                rc.Inflate(this.Pen.Width / 2, this.Pen.Width / 2);
                return this.RotatedBounds(rc);
            }
        }

        internal override bool HitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            PointF p = this.Unrotate(ToProject(deviceToProjectMatrix, pt));
            // The outline test is at least 4 device pixels wide on each side, converted to project
            // length. The interior counts as a hit even when it is not filled.
            float width = Math.Max(this.Pen.Width, ToProjectLength(deviceToProjectMatrix, 4) * 2);
            using (GraphicsPath path = this.CreatePath())
            using (Pen pen = new Pen(Color.Black, width))
            {
                return path.IsVisible(p) || path.IsOutlineVisible(p, pen);
            }
        }

        internal override Anchor AnchorHitTest(PointF pt, Matrix deviceToProjectMatrix)
        {
            // The tail handle is tested before the base handles, so it wins where they overlap.
            // Index 9 lies outside the base's 0 to 8.
            if (this.IsBalloon && FindAnchor(pt, ToDevice(deviceToProjectMatrix, this.Rotate(this.TailLocation))) == 0)
                return new Anchor(AnchorType.Change, 9);
            return base.AnchorHitTest(pt, deviceToProjectMatrix);
        }

        internal override void MoveAnchor(Anchor anchor, PointF pt)
        {
            if (anchor.Type == AnchorType.Change && anchor.Index == 9)
            {
                PointF p = this.Unrotate(pt);
                RectangleF rc = this.Rectangle;
                // The drag point is stored as fractions. Unrotated (150, 50) on a 100×50 rectangle
                // at (0, 0) gives (1.5, 1.0).
                this.TailPoint = new PointF((p.X - rc.X) / Math.Max(rc.Width, 1), (p.Y - rc.Y) / Math.Max(rc.Height, 1));
                return;
            }
            base.MoveAnchor(anchor, pt);
        }

        internal override void DrawSelection(Graphics g, Matrix projectToDeviceMatrix)
        {
            // The tail handle is drawn after the base frame and handles, in device coordinates.
            base.DrawSelection(g, projectToDeviceMatrix);
            if (this.IsBalloon)
            {
                PointF[] pts = this.Rotate(this.TailLocation);
                projectToDeviceMatrix.TransformPoints(pts);
                DrawAnchor(g, pts[0]);
            }
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            Pen = 2001,
            BrushColor = 2002,
            TailPoint = 2003,
            BrushTile = 2004,
            Text = 2005,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            // Pen is written as a nested chunk and read back in place into the existing PenInfo.
            stream.WriteSerializableChunk((ushort)ChunkID.Pen, this.Pen);
            stream.WriteColorChunk((ushort)ChunkID.BrushColor, this.BrushColor);
            stream.WritePointFChunk((ushort)ChunkID.TailPoint, this.TailPoint);
            stream.WriteIntChunk((ushort)ChunkID.BrushTile, this.BrushTile);
            // Through GetTextObject, so the text's box follows the balloon's.
            if (this.textObject != null)
                stream.WriteSerializableChunk((ushort)ChunkID.Text, this.GetTextObject());
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Pen:
                    ChunkSerializer.ReadChunkStart(stream, length, this.Pen, null);
                    break;
                case ChunkID.BrushColor:
                    this.BrushColor = stream.ReadColor();
                    break;
                case ChunkID.TailPoint:
                    this.TailPoint = stream.ReadPointF();
                    break;
                case ChunkID.BrushTile:
                    this.BrushTile = stream.ReadInt();
                    break;
                case ChunkID.Text:
                    // A Text chunk is skipped for shapes without a TextObject.
                    if (this.textObject != null)
                        ChunkSerializer.ReadChunkStart(stream, length, this.textObject, null);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
