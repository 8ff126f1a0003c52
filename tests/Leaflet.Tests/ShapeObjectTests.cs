/*
 * Tests the line and shape objects in three ways. A chunk round trip covers every shape kind, hit
 * testing and anchor dragging use a rotated rectangle through a view-to-page matrix, and a render
 * check draws into a small bitmap. PageCorner recomputes where a rotated rectangle's corners lie
 * on the page by turning them about the rectangle's centre, so that resize results can be checked
 * in page coordinates. AssertNear compares float points with a 0.01 tolerance. Render draws one
 * object in print mode at half scale onto a white 100 x 100 bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;

using Xunit;

using Kind = TelbeRo.Cube.Leaflet.Draws.DrawObject.DrawObjectKind;

namespace Leaflet.Tests
{
    public class ShapeObjectTests
    {
        /// <summary>
        /// Seven kinds; with the line added first, the page holds eight objects.
        /// </summary>
        private static readonly Kind[] ShapeKinds = { Kind.Rectangle, Kind.RoundedRectangle, Kind.Arrow, Kind.Triangle, Kind.Ellipse, Kind.EllipseBalloon, Kind.CloudBalloon };

        [Fact]
        public void EveryKindWrittenAndReadBackKeepsItsGeometryPenBrushAndTail()
        {
            var project = new Project(new SizeF(2970, 2100), FoldMode.None);
            // Only the line carries dash and end anchors, so both anchor fields are checked on it.
            var pen = new PenInfo { Color = Color.Red, Width = 12, Dash = PenDash.DashDot, StartAnchor = PenAnchor.Circle, EndAnchor = PenAnchor.InsetArrow };
            project.CurPage.DrawObjects.Add(new LineObject { StartPoint = new PointF(1, 2), EndPoint = new PointF(300, 400), Pen = pen });
            for (int i = 0; i < ShapeKinds.Length; i++)
            {
                // Every value is derived from the index i, so objects read back in the wrong order
                // or with swapped fields show up as mismatches. Shape 0 has angle 0 and pen width
                // 0.
                project.CurPage.DrawObjects.Add(new ShapeObject(ShapeKinds[i])
                {
                    Rectangle = new RectangleF(10 * i, 20, 300, 200), Angle = 15 * i, BrushColor = Color.FromArgb(100, 1, 2, i), TailPoint = new PointF(-0.5f, i),
                    Pen = new PenInfo { Color = Color.Blue, Width = i, Dash = PenDash.Dash2 },
                });
            }

            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, Project.FilePrefix, project);
            var read = new Project();
            ChunkSerializer.Unserialize(stream.ToArray(), Project.FilePrefix, read);

            var objs = read.Pages[0].DrawObjects;
            Assert.Equal(8, objs.Count);
            var line = Assert.IsType<LineObject>(objs[0]);
            Assert.Equal(Kind.Line, line.Kind);
            Assert.Equal(new PointF(1, 2), line.StartPoint);
            Assert.Equal(new PointF(300, 400), line.EndPoint);
            // Colours are compared by ToArgb because Color equality also compares the name, and
            // Color.Red never equals a colour built from ARGB.
            Assert.Equal(Color.Red.ToArgb(), line.Pen.Color.ToArgb());
            Assert.Equal(new object[] { 12f, PenDash.DashDot, PenAnchor.Circle, PenAnchor.InsetArrow }, new object[] { line.Pen.Width, line.Pen.Dash, line.Pen.StartAnchor, line.Pen.EndAnchor });
            for (int i = 0; i < ShapeKinds.Length; i++)
            {
                var shape = Assert.IsType<ShapeObject>(objs[i + 1]);
                Assert.Equal(ShapeKinds[i], shape.Kind);
                Assert.Equal(new RectangleF(10 * i, 20, 300, 200), shape.Rectangle);
                Assert.Equal(15f * i, shape.Angle);
                Assert.Equal(Color.FromArgb(100, 1, 2, i).ToArgb(), shape.BrushColor.ToArgb());
                Assert.Equal(new PointF(-0.5f, i), shape.TailPoint);
                Assert.Equal(Color.Blue.ToArgb(), shape.Pen.Color.ToArgb());
                Assert.Equal((float)i, shape.Pen.Width);
                Assert.Equal(PenDash.Dash2, shape.Pen.Dash);
            }
        }

        /// <summary>回転した矩形の角をページの座標で求める (0 が左上、時計回り)</summary>
        private static PointF PageCorner(RectangularObject obj, int i)
        {
            RectangleF rc = obj.Rectangle;
            PointF[] pts = { new PointF(rc.Left, rc.Top), new PointF(rc.Right, rc.Top), new PointF(rc.Right, rc.Bottom), new PointF(rc.Left, rc.Bottom) };
            using (var m = new Matrix())
            {
                // Matrix.RotateAt takes degrees, clockwise on a y-down page, about the rectangle's
                // centre.
                m.RotateAt(obj.Angle, new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2));
                m.TransformPoints(pts);
            }
            return pts[i];
        }

        private static void AssertNear(PointF expected, PointF actual)
        {
            Assert.True(Math.Abs(expected.X - actual.X) < 0.01 && Math.Abs(expected.Y - actual.Y) < 0.01, expected + " != " + actual);
        }

        [Fact]
        public void RotatedRectangleIsHitAndResizedInItsOwnFrame()
        {
            // 画面は 2 倍。中心 (200, 150) で 90 度回すと、ページの上では x 150..250、y 50..250 を占める。
            var shape = new ShapeObject(Kind.Rectangle) { Rectangle = new RectangleF(100, 100, 200, 100), Angle = 90 };
            // The screen is twice the page, so (320,480) maps to page (160,240), inside x 150..250
            // and y 50..250. (240,300) maps to (120,150), left of x 150.
            var toProject = new Matrix(0.5f, 0, 0, 0.5f, 0, 0);
            Assert.True(shape.HitTest(new PointF(320, 480), toProject));
            Assert.False(shape.HitTest(new PointF(240, 300), toProject));
            Assert.Equal(new Rectangle(150, 50, 100, 200), Rectangle.Round(shape.GetLocationBounds()));

            // 左上のハンドルは回って (250, 50) に、回転のハンドルは右辺の中央 (250, 150) の右 20 pixel にある。
            var tl = shape.AnchorHitTest(new PointF(503, 98), toProject);
            // Screen (503,98) is page (251.5,49), next to the turned top-left corner at (250,50).
            Assert.Equal(AnchorType.Resize, tl.Type);
            Assert.Equal(0, tl.Index);
            // (520,302) is page (260,151). The 20 screen pixels of the handle offset are 10 page
            // units, so the handle sits at (260,150).
            var rot = shape.AnchorHitTest(new PointF(520, 302), toProject);
            Assert.Equal(AnchorType.Rotate, rot.Type);
            // (400,200) is page (200,100), inside the shape but away from every handle.
            Assert.Null(shape.AnchorHitTest(new PointF(400, 200), toProject));

            // 右下を引っ張っても、左上はページの上で動かない。
            PointF fixedCorner = PageCorner(shape, 0);
            // The top-left stays at (250,50) while the other corner goes to (100,300), an offset
            // of (-150,250). In the frame turned 90 degrees, the width axis points down the page
            // and the height axis points left. That gives width 250 and height 150.
            shape.MoveAnchor(new Anchor(AnchorType.Resize, 4), new PointF(100, 300));
            AssertNear(fixedCorner, PageCorner(shape, 0));
            AssertNear(new PointF(100, 300), PageCorner(shape, 2));
            Assert.Equal(new Size(250, 150), Size.Round(shape.Rectangle.Size));

            // 左上を右下の向こうまで引っ張ると反転し、最小の大きさは 1。
            shape.MoveAnchor(new Anchor(AnchorType.Resize, 7), PageCorner(shape, 1));
            // The top-left is dropped on corner 1 (the top-right), so the width would be 0 and
            // ends at the minimum. The third argument is the number of decimal places compared.
            Assert.Equal(1f, shape.Rectangle.Width, 3);

            // The centre is recomputed because the flip moved the rectangle.
            PointF c = new PointF(shape.Rectangle.X + shape.Rectangle.Width / 2, shape.Rectangle.Y + shape.Rectangle.Height / 2);
            // The handle sits beyond the rectangle's top side, so the angle is measured clockwise
            // from straight up. Directly below the centre gives 180, and directly left gives 270.
            shape.MoveAnchor(rot, new PointF(c.X, c.Y + 50));
            Assert.Equal(180f, shape.Angle, 3);
            shape.MoveAnchor(rot, new PointF(c.X - 50, c.Y));
            Assert.Equal(270f, shape.Angle, 3);
        }

        private static Bitmap Render(DrawObject obj)
        {
            var bmp = new Bitmap(100, 100);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // プロジェクト座標 (0.1mm) の 0..200 を 100 pixel に描く。
                g.ScaleTransform(0.5f, 0.5f);
                // The device matrix is read after scaling, and the explicit doubling is its
                // inverse.
                obj.Draw(new DrawArgs { G = g, Mode = DrawMode.Print, ProjectToDeviceMatrix = g.Transform, DeviceToProjectMatrix = new Matrix(2, 0, 0, 2, 0, 0) });
            }
            return bmp;
        }

        [Fact]
        public void DrawingPaintsTheFillInsideAndTheArrowHead()
        {
            // The 200-unit ellipse fills the 100-pixel bitmap. (50,50) is its centre, (50,0) lies
            // on the top of the 4-unit outline, and (3,3) is a corner outside the curve.
            var ellipse = new ShapeObject(Kind.Ellipse) { Rectangle = new RectangleF(0, 0, 200, 200), BrushColor = Color.Red, Pen = new PenInfo { Color = Color.Blue, Width = 4 } };
            using (var bmp = Render(ellipse))
            {
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(3, 3).ToArgb());
            }

            // The line lies at y 100, which is pixel row 50, and runs from pixel x 5 to 95.
            var line = new LineObject { StartPoint = new PointF(10, 100), EndPoint = new PointF(190, 100), Pen = new PenInfo { Width = 4, EndAnchor = PenAnchor.TriangleArrow } };
            using (var bmp = Render(line))
            {
                // 矢じりは長さ 27、幅 ±12 (0.1mm)。終点の手前では線より太く、始点には何もない。
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
                // (84,54) is page (168,108), 8 units below the line near its end. The 4-unit line
                // alone is only 2 units wide on each side, so black there must come from the head.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(84, 54).ToArgb());
                // (8,54) is page (16,108), beside the start, where a plain end leaves white.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(8, 54).ToArgb());
            }
        }
    }
}
