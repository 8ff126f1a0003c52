/*
 * Paints text in layers: the Edge2 and Edge1 strokes, each optionally preceded by its own offset
 * shadow, then an optional text shadow, and finally the text fill. RenderHorizontal and
 * RenderVertical both draw Edge2 before Edge1 and the text last, so each later layer covers the
 * earlier ones. Every layer is a fresh pass of the base helpers, which rebuild the glyph paths for
 * it. A shadow is on only when its offset is non-zero, and an edge only when its Size is above
 * zero.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    internal class GeneralRenderer : BaseRenderer
    {
        /// <summary>
        /// Shadow settings. IsEnabled is derived from Offset, so a zero offset turns the shadow off
        /// without a separate flag.
        /// </summary>
        internal class Shadow
        {
            internal bool IsEnabled
            {
                get
                {
                    return this.Offset != new SizeF(0, 0);
                }
            }

            internal BrushAttribute BrushAttribute = new BrushAttribute();
            internal SizeF Offset = new SizeF(0, 0);
        }

        /// <summary>
        /// Edge stroke settings. A Size of zero or less disables both the edge and its shadow,
        /// because the edge renderers check IsEnabled before anything else.
        /// </summary>
        internal class Edge
        {
            internal bool IsEnabled
            {
                get
                {
                    return this.Size > 0;
                }
            }
            internal float Size;
            internal BrushAttribute BrushAttribute = new BrushAttribute();
            internal Shadow Shadow = new Shadow();
        }

        internal BrushAttribute TextBrushAttribute = new BrushAttribute();
        internal Shadow TextShadow = new Shadow();
        internal Edge Edge1 = new Edge();
        internal Edge Edge2 = new Edge();

        internal GeneralRenderer(TextArt2DData data) : base(data) { }

        protected override void RenderVertical(Graphics g, StringFormat sf, Font font, string[] texts)
        {
            this.RenderVerticalEdge(g, sf, font, texts, this.Edge2);

            this.RenderVerticalEdge(g, sf, font, texts, this.Edge1);

            if (this.TextShadow.IsEnabled)
            {
                this.RenderVerticalPerChar(g, sf, font, texts, this.RenderTextShadow);
            }
            this.RenderVerticalPerChar(g, sf, font, texts, this.RenderText);


        }

        private void RenderVerticalEdge(Graphics g, StringFormat sf, Font font, string[] texts, Edge edge)
        {
            if (edge.IsEnabled)
            {
                if (edge.Shadow.IsEnabled)
                {
                    this.RenderVerticalPerChar(g, sf, font, texts, (g1, path) =>
                    {
                        this.RenderEdgeShadow(g1, path, edge);
                    });
                }
                this.RenderVerticalPerChar(g, sf, font, texts, (g1, path) =>
                {
                    this.RenderEdge(g1, path, edge);
                });
            }
        }

        protected override void RenderHorizontal(Graphics g, StringFormat sf, Font font, string[] texts)
        {
            this.RenderHorizontalEdge(g, sf, font, texts, this.Edge2);

            this.RenderHorizontalEdge(g, sf, font, texts, this.Edge1);

            if (this.TextShadow.IsEnabled)
            {
                this.RenderHorizontalPerLine(g, sf, font, texts, this.RenderTextShadow);
            }

            this.RenderHorizontalPerLine(g, sf, font, texts, this.RenderText);
        }

        /// <summary>
        /// Fills the path with a brush spanning its bounds. CreateBrush receives fill false for the
        /// Rainbow kind and true for every other kind.
        /// </summary>
        private void RenderText(Graphics g, GraphicsPath path)
        {
            bool fill = true;
            if (this.TextBrushAttribute.Kind == BrushKind.Rainbow)
            {
                fill = false;
            }
            using (Brush brush = this.TextBrushAttribute.CreateBrush(path.GetBounds(), fill))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Moves the path itself by the shadow offset before filling it. The text layer drawn
        /// afterwards is unaffected because the base helpers build a new path for every callback.
        /// </summary>
        private void RenderTextShadow(Graphics g, GraphicsPath path)
        {
            using (var m = new Matrix())
            {
                m.Translate(this.TextShadow.Offset.Width, this.TextShadow.Offset.Height);
                path.Transform(m);
            }
            using (Brush brush = this.TextShadow.BrushAttribute.CreateBrush(path.GetBounds(), true))
            {
                g.FillPath(brush, path);
            }
        }

        private void RenderHorizontalEdge(Graphics g, StringFormat sf, Font font, string[] texts, Edge edge)
        {
            if (edge.IsEnabled)
            {
                if (edge.Shadow.IsEnabled)
                {
                   this. RenderHorizontalPerLine(g, sf, font, texts, (g1, path) =>
                   {
                       this.RenderEdgeShadow(g1, path, edge);
                   });
                }
                // On the horizontal path the edge stroke is skipped when its brush is transparent,
                // while the edge's shadow is still drawn.
                if (!edge.BrushAttribute.IsTransparent)
                {
                    this.RenderHorizontalPerLine(g, sf, font, texts, (g1, path) =>
                    {
                        this.RenderEdge(g1, path, edge);
                    });
                }
            }
        }

        private void RenderEdge(Graphics g, GraphicsPath path, Edge edge)
        {
            var buonds = path.GetBounds();
            // The pen is centred on the outline, so a width of Size * 2 reaches Size beyond the
            // glyph. The bounds are inflated by the same amount so the brush covers the whole
            // stroke: Size 3 gives a 6-pixel pen and bounds grown by 3 on each side.
            buonds.Inflate(edge.Size, edge.Size);
            using (Brush brush = edge.BrushAttribute.CreateBrush(buonds, true))
            using (Pen pen = new Pen(brush, edge.Size * 2))
            {
                // Round joins keep the thick stroke from forming spikes at sharp glyph corners.
                pen.LineJoin = LineJoin.Round;
                g.DrawPath(pen, path);
            }
        }

        private void RenderEdgeShadow(Graphics g, GraphicsPath path, Edge edge)
        {
            // Shifts the path by the edge's shadow offset and then strokes it as wide as the edge,
            // so the shadow follows the edge outline rather than the fill.
            using (var m = new Matrix())
            {
                m.Translate(edge.Shadow.Offset.Width, edge.Shadow.Offset.Height);
                path.Transform(m);
            }
            var buonds = path.GetBounds();
            buonds.Inflate(edge.Size, edge.Size);
            using (Brush brush = edge.Shadow.BrushAttribute.CreateBrush(buonds, true))
            using (Pen pen = new Pen(brush, edge.Size * 2))
            {
                pen.LineJoin = LineJoin.Round;
                g.DrawPath(pen, path);
            }
        }

    }
}
