/*
 * Fills each text path and then outlines it with a pen made from the same brush, so glyphs grow by
 * EdgeSize on every side. RenderBold is handed to the base class's vertical per-char and
 * horizontal per-line helpers as the drawing step for each path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    /// <summary>
    /// 文字を塗り、同じブラシの線で縁をなぞって太らせる (デザイン D023 から D026)。
    /// </summary>
    internal class BoldRenderer : BaseRenderer
    {
        internal BrushAttribute BrushAttribute = new BrushAttribute();

        /// <summary>文字の外へ太らせる幅。線の幅はこの 2 倍になる。</summary>
        internal float EdgeSize;

        internal BoldRenderer(TextArt2DData data) : base(data) { }

        protected override void RenderVertical(Graphics g, StringFormat sf, Font font, string[] texts)
        {
            this.RenderVerticalPerChar(g, sf, font, texts, this.RenderBold);
        }

        protected override void RenderHorizontal(Graphics g, StringFormat sf, Font font, string[] texts)
        {
            this.RenderHorizontalPerLine(g, sf, font, texts, this.RenderBold);
        }

        private void RenderBold(Graphics g, GraphicsPath path)
        {
            // The brush spans the thickened glyph, so the gradient runs over the stroke too.
            var bounds = path.GetBounds();
            bounds.Inflate(this.EdgeSize, this.EdgeSize);
            using (Brush brush = this.BrushAttribute.CreateBrush(bounds, true))
            using (Pen pen = new Pen(brush, this.EdgeSize * 2))
            {
                // Round joins keep sharp corners from reaching out beyond EdgeSize.
                pen.LineJoin = LineJoin.Round;
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }
        }
    }
}
