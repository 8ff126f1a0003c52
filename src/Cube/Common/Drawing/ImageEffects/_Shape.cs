/*
 * Builds vector outlines that fit any rectangle. Shape.FromKind maps a ShapeKind to a subclass,
 * and each subclass turns a rectangle into a GraphicsPath through CreatePath. Adjustable values
 * live only in the Params list, which is sized by ParamCount at construction, so Clone can rebuild
 * a shape from its kind plus Params. GetAnchors reports handle positions for a rectangle, and
 * MoveAnchor turns a dragged point back into a parameter; of the shapes shown, only the rounded
 * rectangle overrides them. Heart and Cloud scale fixed outlines designed in a 1042 by 808 box,
 * while Jaggy fits its star to measured bounds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    // Shapeをコードから参照する場合はこちらを使用してください

    internal abstract class Shape
    {
        internal abstract ShapeKind Kind { get; }

        internal Shape()
        {
            // ParamCount is virtual but read in the base constructor. This works because each
            // override returns a constant. Every slot starts at 0 until the subclass constructor
            // sets it.
            var parms = new List<float>();
            int paramCount = ParamCount;
            for (int i = 0; i < paramCount; i++) parms.Add(0);
            Params = parms;
        }

        internal static Shape FromKind(ShapeKind kind)
        {
            switch (kind)
            {
            case ShapeKind.Rectangle: return new RectangleShape();
            case ShapeKind.RoundedRectangle: return new RoundedRectangleShape();
            case ShapeKind.Ellipse: return new EllipseShape();
            case ShapeKind.Heart: return new HeartShape();
            case ShapeKind.Diamond: return new DiamondShape();
            case ShapeKind.Cloud: return new CloudShape();
            case ShapeKind.Jaggy: return new JaggyShape();
            }
            // Any kind not listed falls back to a plain rectangle.
            return new RectangleShape();
        }

        internal virtual int ParamCount
        {
            get { return 0; }
        }

        internal List<float> Params { get; private set; }

        internal virtual IEnumerable<Anchor> GetAnchors(Rectangle rect)
        {
            yield break;
        }

        internal Shape Clone()
        {
            // Creating by kind gives a fresh instance of the right subclass. Its default params
            // are then replaced wholesale, so the copy matches even where constructor defaults
            // differ.
            Shape dest = Shape.FromKind(Kind);
            dest.Params.Clear();
            dest.Params.AddRange(Params);
            return dest;
        }

        internal virtual void MoveAnchor(AnchorID anchorID, Rectangle rect, Point newPoint)
        {
        }

        internal abstract GraphicsPath CreatePath(Rectangle rect);
    }

    internal class RectangleShape : Shape
    {
        internal override ShapeKind Kind { get { return ShapeKind.Rectangle; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rect);
            path.CloseAllFigures();
            return path;
        }
    }

    internal class RoundedRectangleShape : Shape
    {
        internal RoundedRectangleShape()
        {
            // This runs after the base constructor has created the single zeroed params slot, so
            // the default radius of 24 overwrites that 0.
            RoundedRadius = 24;
        }

        internal override ShapeKind Kind { get { return ShapeKind.RoundedRectangle; } }

        internal override int ParamCount
        {
            get { return 1; }
        }

        internal float RoundedRadius
        {
            get { return Params[0]; }
            set { Params[0] = value; }
        }

        internal override IEnumerable<Anchor> GetAnchors(Rectangle rect)
        {
            // The single handle sits on the top edge, the effective radius in from the left
            // corner. This is the same clamped value the path uses, so the handle lines up with
            // the drawn corner.
            yield return new Anchor(AnchorID.Change, new Point(rect.Left + CalcRoundedRadius(rect.Size), rect.Top));
        }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            // Each corner arc's bounding square is twice the clamped radius. A radius of 0 falls
            // back to a plain rectangle instead of zero-sized arcs.
            float arcSize = CalcRoundedRadius(rect.Size) * 2;
            if (arcSize == 0)
            {
                path.AddRectangle(rect);
            }
            else
            {
                // Arcs are added clockwise starting at the top-left. GraphicsPath joins
                // consecutive arcs with straight lines for the top, right and bottom edges, and
                // CloseFigure adds the left edge.
                path.AddArc(rect.Left, rect.Top, arcSize, arcSize, 180, 90); // 上左
                path.AddArc(rect.Right - arcSize, rect.Top, arcSize, arcSize, -90, 90); // 上右
                path.AddArc(rect.Right - arcSize, rect.Bottom - arcSize, arcSize, arcSize, 0, 90); // 下右
                path.AddArc(rect.Left, rect.Bottom - arcSize, arcSize, arcSize, 90, 90); // 下左
                path.CloseFigure();
            }
            return path;
        }

        int CalcRoundedRadius(Size size)
        {
            // The stored radius is truncated to int and passed to Utility.Clipping with limits 0
            // and half the shorter side. For a 100 by 40 rectangle the upper limit is min(20, 50)
            // = 20, which is below the default 24.
            return Utility.Clipping((int)RoundedRadius, 0, System.Math.Min(size.Height / 2, size.Width / 2));
        }

        internal override void MoveAnchor(AnchorID anchorID, Rectangle rect, Point newPoint)
        {
            switch (anchorID)
            {
            // Dragging sets the radius to the handle's horizontal distance from the left edge. The
            // value is not limited here; CalcRoundedRadius applies the limits each time it is
            // used. A zero-width rectangle leaves the radius unchanged.
            case AnchorID.Change:

                if (rect.Width != 0)
                    RoundedRadius = newPoint.X - rect.Left;
                break;
            }
        }
    }

    internal class EllipseShape : Shape
    {
        internal EllipseShape()
        {
        }

        internal override ShapeKind Kind { get { return ShapeKind.Ellipse; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rect);
            path.CloseAllFigures();
            return path;
        }
    }

    internal class HeartShape : Shape
    {
        internal HeartShape()
        {
        }

        internal override ShapeKind Kind { get { return ShapeKind.Heart; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            // The outline points below are in this 1042 by 808 design box, which the matrix later
            // maps onto rect.
            Rectangle originalBounds = new Rectangle(0, 0, 1042, 808);
            Point[] curve1Points = new[]{
                new Point(520, 807), new Point(324, 710), new Point(137, 567),
                new Point(38, 436), new Point(0, 280), new Point(36, 131), new Point(107, 51),
                new Point(184, 12), new Point(267, 0), new Point(351, 12), new Point(428, 51),
                new Point(477, 96), new Point(520, 164) };
            Point[] curve2Points = new[]{
                new Point(520, 164), new Point(564, 96), new Point(612, 51),
                new Point(689, 12), new Point(772, 0), new Point(857, 12), new Point(933, 51),
                new Point(1004, 131), new Point(1041, 280), new Point(1002, 436), new Point(904, 567),
                new Point(717, 710), new Point(520, 807) };

            // Each curve is a cardinal spline through its points. The two curves meet at the top
            // notch (520, 164) and the bottom tip (520, 807), one per lobe.
            path.AddCurve(curve1Points);
            path.AddCurve(curve2Points);

            path.CloseAllFigures();


            using (Matrix translatingMatrix = new Matrix())
            {
                // Matrix calls prepend by default, so points are scaled first and then moved to
                // rect's corner. Example: a 521 by 404 rect scales by 0.5 in both directions,
                // sending (1042, 808) to (rect.X + 521, rect.Y + 404).
                translatingMatrix.Translate(rect.X, rect.Y);
                translatingMatrix.Scale(
                    (float)rect.Width / originalBounds.Width, (float)rect.Height / originalBounds.Height);
                path.Transform(translatingMatrix);
            }

            return path;
        }
    }

    internal class DiamondShape : Shape
    {
        internal DiamondShape()
        {
        }

        internal override ShapeKind Kind { get { return ShapeKind.Diamond; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            // Only three sides are added, from the left middle through the top and right to the
            // bottom. CloseAllFigures supplies the fourth side back to the start.
            var center = rect.GetCenter();
            path.AddLine(new Point(rect.Left, center.Y), new Point(center.X, rect.Top));
            path.AddLine(new Point(center.X, rect.Top), new Point(rect.Right, center.Y));
            path.AddLine(new Point(rect.Right, center.Y), new Point(center.X, rect.Bottom));
            path.CloseAllFigures();
            return path;
        }
    }

    internal class CloudShape : Shape
    {
        internal CloudShape()
        {
        }

        internal override ShapeKind Kind { get { return ShapeKind.Cloud; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            // This uses the same 1042 by 808 design box and the same scale-then-move mapping as
            // the heart.
            Rectangle originalBounds = new Rectangle(0, 0, 1042, 808);
            Point[] curve1Points = new[]{
                new Point(95, 560), new Point(46, 523), new Point(10, 464),
                new Point(0, 402), new Point(10, 339), new Point(46, 280), new Point(95, 242) };
            Point[] curve2Points = new[]{
                new Point(95, 242), new Point(104, 168), new Point(141, 106),
                new Point(183, 71), new Point(230, 53), new Point(299, 49), new Point(368, 74) };
            Point[] curve3Points = new[]{
                new Point(368, 74), new Point(412, 32), new Point(462, 8),
                new Point(520, 0), new Point(578, 8), new Point(627, 32), new Point(673, 74) };
            Point[] curve4Points = new[]{
                new Point(673, 74),
                new Point(749, 48), new Point(813, 53), new Point(856, 71), new Point(905, 112),
                new Point(937, 168), new Point(947, 242)};
            Point[] curve5Points = new[]{
                new Point(947, 242), new Point(995, 280), new Point(1030, 339), new Point(1041, 402),
                new Point(1030, 464), new Point(995, 523), new Point(946, 561)};
            Point[] curve6Points = new[]{
                new Point(946, 561), new Point(937, 639), new Point(905, 695), new Point(856, 736),
                new Point(813, 754), new Point(749, 759), new Point(673, 733)};
            Point[] curve7Points = new[]{
                new Point(673, 733), new Point(627, 775), new Point(578, 799), new Point(520, 807),
                new Point(462, 799), new Point(413, 775), new Point(368, 733)};
            Point[] curve8Points = new[]{
                new Point(368, 733), new Point(299, 758), new Point(230, 754), new Point(183, 735),
                new Point(137, 697), new Point(104, 640), new Point(95, 560)};

            // Each of the eight curves starts where the previous one ends, and the last ends where
            // the first begins. The bumps therefore form one continuous outline, running clockwise
            // from the left side.
            path.AddCurve(curve1Points);
            path.AddCurve(curve2Points);
            path.AddCurve(curve3Points);
            path.AddCurve(curve4Points);
            path.AddCurve(curve5Points);
            path.AddCurve(curve6Points);
            path.AddCurve(curve7Points);
            path.AddCurve(curve8Points);
            path.CloseAllFigures();

            using (Matrix translatingMatrix = new Matrix())
            {
                translatingMatrix.Translate(rect.X, rect.Y);
                translatingMatrix.Scale(
                    (float)rect.Width / originalBounds.Width, (float)rect.Height / originalBounds.Height);
                path.Transform(translatingMatrix);
            }

            return path;
        }
    }

    internal class JaggyShape : Shape
    {
        internal JaggyShape()
        {
        }

        internal override ShapeKind Kind { get { return ShapeKind.Jaggy; } }

        internal override GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            // The star is built in a 100 by 100 working box and its real bounds are measured
            // afterwards, so these coordinates only need the right proportions.
            var originalBounds = new Rectangle(0, 0, 100, 100);
            var center = originalBounds.GetCenter();

            int radius = center.Y;
            // Inner points use 80% of the outer radius, truncated to int. For example, a radius of
            // 50 gives 40.
            int r = (int)(radius * 0.8);

            const int Count = 20;
            // Twenty points 18 degrees apart go once around the circle, alternating outer and
            // inner radius, which gives ten spikes.
            int angleStep = 360 / Count;

            Point prev = new Point(center.X, originalBounds.Bottom);
            Point p = Point.Empty;

            for (int i = 0, angle = 90; i < Count; i++)
            {
                // Each point is the center plus the angle's cosine and sine times the radius, cast
                // to int. Even steps use the outer radius for tips, and odd steps use the inner
                // radius for notches.
                if (i % 2 == 0)
                    p = new Point(center.X + (int)(radius * System.Math.Cos(angle * System.Math.PI / 180.0)), center.Y + (int)(radius * System.Math.Sin(angle * System.Math.PI / 180.0)));
                else
                    p = new Point(center.X + (int)(r * System.Math.Cos(angle * System.Math.PI / 180.0)), center.Y + (int)(r * System.Math.Sin(angle * System.Math.PI / 180.0)));
                path.AddLine(prev, p);

                prev = p;
                angle += angleStep;
            }
            path.CloseAllFigures();

            // 矩形に外接する

            RectangleF bounds = path.GetBounds();
            // With prepended calls the effects apply in reverse order. The path is first shifted
            // so its bounds start at the box origin, then scaled so the bounds fill rect, then
            // moved to rect's corner. The star therefore touches every edge of rect.
            using (Matrix translatingMatrix = new Matrix())
            {
                translatingMatrix.Translate(rect.X, rect.Y);
                translatingMatrix.Scale(
                    rect.Width / bounds.Width, rect.Height / bounds.Height);
                translatingMatrix.Translate(
                    originalBounds.Left - bounds.Left, originalBounds.Top - bounds.Top);
                path.Transform(translatingMatrix);
            }

            return path;
        }
    }
}
