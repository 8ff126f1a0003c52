/*
 * Draws multi-line text as glyph outlines onto a Graphics, either in horizontal lines or in
 * vertical columns. The constructor copies the text, face and style flags from TextArt2DData, and
 * takes FontSize and LineSpace from the config looked up by its DesignID. Render sets
 * anti-aliasing, builds a typographic StringFormat and a pixel-sized font, splits the text into
 * lines and hands them to RenderHorizontal or RenderVertical, which do nothing here. Subclasses
 * fill those in by calling RenderHorizontalPerLine or RenderVerticalPerChar with a callback that
 * paints each GraphicsPath, and the helpers dispose each path after the callback.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    internal abstract class BaseRenderer
    {
        internal string Text = "あいうえお";

        internal string FontFace = "ＭＳ Ｐゴシック";

        internal float FontSize = 85;

        internal float LineSpace = 4;

        internal bool Bold = true;

        internal bool Italic = false;

        internal bool Vertical = false;

        internal BaseRenderer(TextArt2DData data)
        {
            this.Text = data.Text;
            this.FontFace = data.FontFace;
            this.Bold = data.Bold;
            this.Italic = data.Italic;
            this.Vertical = data.Vertical;
            DesignIDConfigAttribute config = Extension.GetConfig(data.DesignID);
            this.FontSize = config.FontSize;
            this.LineSpace = config.LineSpace;
        }

        /// <summary>
        /// Combines the flags: Bold and Italic both true gives Bold | Italic, and both false leaves
        /// Regular.
        /// </summary>
        internal FontStyle FontStyle
        {
            get
            {
                var result = FontStyle.Regular;
                if (this.Bold)
                {
                    result |= FontStyle.Bold;
                }
                if (this.Italic)
                {
                    result |= FontStyle.Italic;
                }
                return result;
            }
        }

        /// <summary>
        /// 描画する
        /// サブクラスでオーバーライドする
        /// </summary>
        internal virtual void Render(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.InterpolationMode = InterpolationMode.High;
            g.PixelOffsetMode = PixelOffsetMode.Default;

            // GenericTypographic drops the padding of the default format so measurements fit the
            // glyphs, and MeasureTrailingSpaces below keeps trailing spaces in those measurements.
            using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
            using (Font font = new Font(FontFace, FontSize, FontStyle, GraphicsUnit.Pixel))
            {
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                string[] texts = this.SplitText(Text);
                if (this.Vertical)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionVertical;
                    this.RenderVertical(g, sf, font, texts);
                    
                }
                else
                {
                    this.RenderHorizontal(g, sf, font, texts);
                }
            }
        }

        /// <summary>
        /// サブクラスでオーバーライドする
        /// </summary>
        protected virtual void RenderVertical(Graphics g, StringFormat sf, Font font, string[] texts)
        {

        }
        /// <summary>
        /// 一文字ごとに行を変えて描画．
        /// </summary>
        protected void RenderVerticalPerChar(Graphics g, StringFormat sf, Font font, string[] texts, Action<Graphics, GraphicsPath> action)
        {
            // Columns run right to left. x starts at 0 and each line moves it left by that line's
            // measured width plus LineSpace, so every column after the first lies at negative x.
            float x = 0;
            for (int i = 0; i < texts.Length; i++)
            {
                float y = 0;
                string text = texts[i];

                if (!string.IsNullOrWhiteSpace(text))
                {
                    foreach (var c in text)
                    {
                        using (var path = new GraphicsPath())
                        {
                            path.FillMode = FillMode.Winding;
                            string s = c.ToString();
                            path.AddString(s, font.FontFamily, (int)font.Style, font.Size, new PointF(x, y), sf);
                            // Characters whose outline bounds are empty, such as spaces, are not
                            // painted but still advance y.
                            if (!path.GetBounds().IsEmpty)
                            {
                                action.Invoke(g, path);
                            }
                            y += g.MeasureString(s, font, new PointF(x, y), sf).Height;
                        }
                    }
                }
                else
                {
                    // A blank or whitespace-only line is measured as one ideographic space, so it
                    // still takes a column's width: an empty line between two others leaves a gap
                    // of that width plus LineSpace.
                    text = "　";
                }

                x -= g.MeasureString(text, font, new PointF(x, 0), sf).Width + this.LineSpace;
            }

        }

        /// <summary>
        /// サブクラスでオーバーライドする
        /// </summary>
        protected virtual void RenderHorizontal(Graphics g, StringFormat sf, Font font, string[] texts)
        {

        }

        /// <summary>
        /// 横向きに一行に描画する．
        /// </summary>
        protected void RenderHorizontalPerLine(Graphics g, StringFormat sf, Font font, string[] texts, Action<Graphics, GraphicsPath> action)
        {
            // Each non-blank line becomes one path at (0, y), and y grows by the line's measured
            // height plus LineSpace. With a height of 90 and a LineSpace of 4, the second line
            // starts at y = 94.
            float y = 0;
            for (int i = 0; i < texts.Length; i++)
            {
                string text = texts[i];

                if (!string.IsNullOrWhiteSpace(text))
                {
                    using (var path = new GraphicsPath())
                    {
                        path.FillMode = FillMode.Winding;
                        path.AddString(text, font.FontFamily, (int)font.Style, font.Size, new PointF(0, y), sf);
                        action.Invoke(g, path);
                    }
                }
                else
                {
                    text = "　";
                }

                y += g.MeasureString(text, font, new PointF(0, y), sf).Height + LineSpace;
            }
        }

        /// <summary>
        /// Splits only on CRLF and keeps empty entries, so AB, CRLF, CRLF, C yields ["AB", "",
        /// "C"]. A lone LF stays inside its line.
        /// </summary>
        protected string[] SplitText(string text)
        {
            return text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        }
    }
}
