/*
 * Lays out a text object's characters one by one, producing per-character cells and line numbers,
 * glyph centres, emphasis marks, underlines and overall bounds. The constructor does everything in
 * a fixed order: it measures advances, breaks lines under line-break prohibitions, positions
 * characters within each line by alignment, reserves room before each line for ruby and marks,
 * stacks the lines, then places glyphs and ruby. All positions are worked out along u and v and
 * turned into frame coordinates only by ToPage. The graphics, font and format fields exist only
 * inside the constructor's using block, so Measure is usable only while the constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TelbeRo.Common.Text;
using TelbeRo.Cube.Leaflet.Draws.Texts.Data;

namespace TelbeRo.Cube.Leaflet.Draws.Texts
{
    /// <summary>
    /// 文字の枠の中に文字を 1 文字ずつ並べた結果。座標は回転前のプロジェクト座標 (0.1mm)。
    /// 行の中を進む向き (横書きは右、縦書きは下) を u、行を重ねる向き (横書きは下、縦書きは左) を v として並べ、枠の座標に直す。
    /// </summary>
    internal class TextLayout
    {
        /// <summary>並べた字形 (本文またはルビ)</summary>
        internal struct Glyph
        {
            internal char Char;
            /// <summary>字形の中心</summary>
            internal PointF Center;
            /// <summary>字形の大きさ (em)</summary>
            internal float Size;
            /// <summary>回す前の字形の送り幅</summary>
            internal float Width;
            /// <summary>縦書きで 90 度回すか</summary>
            internal bool Rotate;
        }

        /// <summary>縦書きで 90 度回す文字 (半角の文字もすべて回す)</summary>
        private const string RotatedChars = "ー－―‐—–～〜…‥（）［］｛｝「」『』【】〔〕〈〉《》＝：；｜";
        /// <summary>縦書きで右上に寄せる句読点。強調の印も付けない。</summary>
        private const string Punctuations = "、。，．";
        /// <summary>縦書きで少し右上に寄せる小書きの仮名</summary>
        private const string SmallKana = "ぁぃぅぇぉっゃゅょゎゕゖァィゥェォッャュョヮヵヶ";

        /// <summary>Text の各文字の枠。改行の文字は行末の幅 0 の枠。</summary>
        internal RectangleF[] Cells;
        /// <summary>Text の各文字の行の番号</summary>
        internal int[] LineOf;
        /// <summary>描く字形</summary>
        internal List<Glyph> Glyphs = new List<Glyph>();
        /// <summary>強調の印の円の外接矩形</summary>
        internal List<RectangleF> Marks = new List<RectangleF>();
        /// <summary>下線 (縦書きは列の右の線)</summary>
        internal List<RectangleF> Underlines = new List<RectangleF>();
        /// <summary>字形の横と縦の倍率 (縦長、横長)</summary>
        internal float ScaleX, ScaleY;
        /// <summary>並べたものすべてを囲む矩形</summary>
        internal RectangleF Bounds;

        private readonly bool vertical;
        private readonly RectangleF rect;
        /// <summary>幅を測るもの。並べる間だけ使う。</summary>
        private Graphics graphics;
        /// <summary>
        /// Made at 100 pixels; like graphics and format, it is disposed when the constructor
        /// finishes.
        /// </summary>
        private Font font;
        private StringFormat format;

        /// <summary>
        /// obj の文字を family と style の字形の幅で並べる。
        /// </summary>
        internal TextLayout(TextObject obj, FontFamily family, FontStyle style)
        {
            string text = obj.Text ?? "";
            int n = text.Length;
            this.vertical = obj.Vertical;
            this.rect = obj.Rectangle;
            this.ScaleX = obj.VLong ? 0.75f : 1;
            this.ScaleY = obj.HLong ? 0.75f : 1;
            // Points to project units: 1 pt is 254/72 tenths of a millimetre, so 24 pt gives about
            // 84.7.
            float em = obj.FontSize * 254 / 72;
            // Superscript and subscript glyphs shrink to 60% of the em, but the line thickness
            // below stays at the full em.
            float e = obj.Upper || obj.Under ? em * 0.6f : em;
            // Line thickness runs across lines, so it uses the horizontal scale in vertical text
            // and the vertical scale in horizontal text.
            float across = this.vertical ? this.ScaleX : this.ScaleY;
            float lineT = em * across;
            float width = this.vertical ? this.rect.Height : this.rect.Width;
            float height = this.vertical ? this.rect.Width : this.rect.Height;
            this.Cells = new RectangleF[n];
            this.LineOf = new int[n];
            this.Bounds = this.rect;

            // The 1×1 bitmap only provides a Graphics to measure with; the 100-pixel font lets
            // Measure scale widths by e / 100.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (this.graphics = Graphics.FromImage(bmp))
            using (this.font = new Font(family, 100, style, GraphicsUnit.Pixel))
            using (this.format = new StringFormat(StringFormat.GenericTypographic))
            {
                // Without this flag, measuring a lone space would drop it as trailing white space
                // and give almost no width.
                this.format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // 送り幅 (文字の間隔を含む)
                float[] widths = new float[n], adv = new float[n];
                bool[] rotate = new bool[n];
                for (int i = 0; i < n; i++)
                    adv[i] = this.Measure(text[i], e, out widths[i], out rotate[i]) * obj.CharSpace;

                // 行に分ける。行に入りきらなければ折り返し、行頭に来てはいけない文字は前の文字と一緒に、行末に来てはいけない文字は次の行へ送る。
                JapaneseHyphenation hy = JapaneseHyphenation.Default;
                var starts = new List<int>();
                var ends = new List<int>();
                var softs = new List<bool>();
                // Each pass takes one line starting at s. The first character is taken even if it
                // alone is wider than the line, so every pass moves forward. Empty text still
                // yields one empty line, and text ending in '\n' gets a final empty line.
                for (int s = 0; ;)
                {
                    int end = s;
                    float len = 0;
                    // The 0.01 tolerance keeps rounding error from pushing a character that
                    // exactly fits onto the next line.
                    while (end < n && text[end] != '\n' && (end == s || len + adv[end] <= width + 0.01f))
                        len += adv[end++];
                    bool soft = end < n && text[end] != '\n';
                    // Backs the break up while the next line would start with a character not
                    // allowed at line start, or this line would end with one not allowed at line
                    // end. At least one character stays on the line, so a long run of such
                    // characters still breaks.
                    while (soft && end - 1 > s && (hy.IsProhibitLineBreakBefore(text[end]) || hy.IsProhibitLineBreakAfter(text[end - 1])))
                        end--;
                    starts.Add(s);
                    ends.Add(end);
                    softs.Add(soft);
                    if (!soft && end >= n)
                        break;
                    // A soft break starts the next line at the break itself; a hard break skips
                    // over the '\n'.
                    s = soft ? end : end + 1;
                }
                int lines = starts.Count;

                // 行の中の位置
                float[] cellU = new float[n];
                for (int l = 0; l < lines; l++)
                {
                    int s = starts[l], end = ends[l], count = end - s;
                    float len = 0;
                    for (int i = s; i < end; i++)
                        len += adv[i];
                    float u = 0, gap = 0;
                    switch (obj.Alignment)
                    {
                        case TextAlignment.Center: u = (width - len) / 2; break;
                        case TextAlignment.Far: u = width - len; break;
                        case TextAlignment.BothEnds:
                            // Only wrapped lines with two or more characters are justified; a line
                            // ended by '\n' or by the end of the text stays start-aligned.
                            // Example: width 1000 and three characters totalling 700 give a gap of
                            // 150.
                            if (softs[l] && count > 1)
                                gap = Math.Max(0, width - len) / (count - 1);
                            break;
                    }
                    for (int i = s; i < end; i++)
                    {
                        cellU[i] = u;
                        u += adv[i] + (i < end - 1 ? gap : 0);
                        this.LineOf[i] = l;
                    }
                    // A hard break's '\n' takes the position just after the line's last character,
                    // plus that line's number.
                    if (end < n && text[end] == '\n')
                    {
                        cellU[end] = u;
                        this.LineOf[end] = l;
                    }
                }

                // ルビの大きさ。ルビは最初の文字の行にある文字の上 (縦書きは右) に、本文の半分の大きさで置く。
                // AutoSize なら文字の長さに収まるまで縮める。Interval は文字との間 (0.1mm)。
                float[] band = new float[lines];
                var rubies = new List<Tuple<TextRuby, int, float, float>>();
                foreach (TextRuby r in obj.Rubies)
                {
                    if (r.Start < 0 || r.Start >= n || r.Length <= 0 || string.IsNullOrEmpty(r.Ruby.Text))
                        continue;
                    // A ruby belongs to the line of its first character and is cut off at that
                    // line's end. A ruby starting on a '\n' itself gives last < Start and is
                    // skipped.
                    int l = this.LineOf[r.Start], last = Math.Min(r.Start + r.Length, ends[l]) - 1;
                    if (last < r.Start)
                        continue;
                    // span runs from the first base character's start to the last one's end,
                    // including any justification gaps.
                    float span = cellU[last] + adv[last] - cellU[r.Start];
                    float re = e * 0.5f, rlen = 0;
                    foreach (char c in r.Ruby.Text)
                        rlen += this.Measure(c, re, out float w, out bool rot);
                    // Example: a ruby measuring 300 over a span of 200 is scaled by 2/3, so it
                    // ends up exactly 200 long.
                    if (r.Ruby.AutoSize && rlen > span && span > 0)
                    {
                        re *= span / rlen;
                        rlen = span;
                    }
                    // band[l] keeps the deepest room that any ruby on the line needs; the loop
                    // below reserves it before the line.
                    band[l] = Math.Max(band[l], re * across + r.Ruby.Interval);
                    rubies.Add(Tuple.Create(r, last, re, rlen));
                }

                // 行を重ねる位置。強調の印はルビより文字の近くに置く。
                float markBand = obj.Power != PowerMode.None ? e * 0.35f : 0;
                float space = obj.LineSpace * em;
                float[] lineV = new float[lines];
                float v = 0;
                for (int l = 0; l < lines; l++)
                {
                    // Each line starts after its ruby band and mark band; v then moves past the
                    // line thickness and the line spacing.
                    lineV[l] = v + band[l] + markBand;
                    v = lineV[l] + lineT + space;
                }
                // extra is the room left after the last line, not counting its trailing line
                // space. It is negative when text overflows, which moves Center and Far lines
                // before the frame start; BothEnds then adds nothing. Example: height 1000 and
                // lines using 700 give a Center offset of 150.
                float extra = height - (v - space), offset = 0, lineGap = 0;
                switch (obj.LineAlignment)
                {
                    case TextAlignment.Center: offset = extra / 2; break;
                    case TextAlignment.Far: offset = extra; break;
                    case TextAlignment.BothEnds:
                        if (lines > 1 && extra > 0)
                            lineGap = extra / (lines - 1);
                        break;
                }
                for (int l = 0; l < lines; l++)
                    lineV[l] += offset + lineGap * l;

                // 文字の枠と字形。上付きは行の上 (縦書きは右)、下付きは下 (縦書きは左) に寄せる。
                float glyphV = obj.Upper ? e * across / 2 : obj.Under ? lineT - e * across / 2 : lineT / 2;
                for (int i = 0; i < n; i++)
                {
                    float lv = lineV[this.LineOf[i]];
                    // Cells span the full line thickness; '\n' cells have zero length.
                    this.Cells[i] = this.ToPage(cellU[i], lv, text[i] == '\n' ? 0 : adv[i], lineT);
                    this.Bounds = RectangleF.Union(this.Bounds, this.Cells[i]);
                    // White space keeps its cell and advance but gets no glyph and no mark.
                    if (char.IsWhiteSpace(text[i]))
                        continue;
                    this.AddGlyph(text[i], cellU[i] + adv[i] / 2, lv + glyphV, e, widths[i], rotate[i]);
                    if (markBand > 0 && Punctuations.IndexOf(text[i]) < 0)
                    {
                        float d = e * 0.18f;
                        // Each mark is a circle 18% of e wide, centred on the character and in the
                        // middle of the mark band before the line.
                        this.Marks.Add(this.ToPage(cellU[i] + adv[i] / 2 - d / 2, lv - markBand / 2 - d / 2, d, d));
                    }
                }
                foreach (var r in rubies)
                {
                    int start = r.Item1.Start, last = r.Item2;
                    // u centres the ruby's own length rlen between the first cell's start and the
                    // last cell's end.
                    float re = r.Item3, u = (cellU[start] + cellU[last] + adv[last] - r.Item4) / 2;
                    // rv places the ruby's centre beyond the mark band and the interval, half a
                    // scaled ruby em further out from the line.
                    float rv = lineV[this.LineOf[start]] - markBand - r.Item1.Ruby.Interval - re * across / 2;
                    foreach (char c in r.Item1.Ruby.Text)
                    {
                        float a = this.Measure(c, re, out float w, out bool rot);
                        if (!char.IsWhiteSpace(c))
                            this.AddGlyph(c, u + a / 2, rv, re, w, rot);
                        u += a;
                    }
                }
                if (obj.Underline)
                {
                    float t = e * 0.05f;
                    for (int l = 0; l < lines; l++)
                    {
                        if (ends[l] > starts[l])
                        {
                            float u0 = cellU[starts[l]], u1 = cellU[ends[l] - 1] + adv[ends[l] - 1];
                            // In horizontal text the bar sits half a thickness below the line. In
                            // vertical text v lies before the line start, which ToPage turns into
                            // a bar half a thickness to the right of the column. Empty lines are
                            // skipped.
                            this.Underlines.Add(this.ToPage(u0, this.vertical ? lineV[l] - t * 1.5f : lineV[l] + lineT + t * 0.5f, u1 - u0, t));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文字 c を大きさ e で置いたときの u の向きの送り幅。width は回す前の字形の送り幅。
        /// </summary>
        private float Measure(char c, float e, out float width, out bool rotate)
        {
            // 全角の文字は 1 em。半角の文字はフォントで測る。
            if (c == '\n')
                width = 0;
            else if (c >= 0x2000 && !(c >= 0xFF61 && c <= 0xFFDC))
                width = e;
            else
                width = this.graphics.MeasureString(c.ToString(), this.font, PointF.Empty, this.format).Width * e / 100;
            // In vertical text, characters narrower than 75% of e and the listed characters lie
            // sideways, so their measured width runs down the column; upright ones take a full em.
            rotate = this.vertical && c != '\n' && (width < e * 0.75f || RotatedChars.IndexOf(c) >= 0);
            if (!this.vertical)
                return width * this.ScaleX;
            // Vertical advances run down the page and so use ScaleY. Example: e = 100 with HLong
            // set gives an upright character an advance of 75.
            return (rotate ? width : e) * this.ScaleY;
        }

        /// <summary>
        /// 字形を (u, v) を中心に置く。縦書きの句読点と小書きの仮名は右上に寄せる。
        /// </summary>
        private void AddGlyph(char c, float u, float v, float e, float width, bool rotate)
        {
            RectangleF rc = this.ToPage(u, v, 0, 0);
            PointF center = rc.Location;
            // Offsets are fractions of e scaled like the glyph; in frame coordinates +X is right
            // and -Y is up, so punctuation moves 0.6 e right and up.
            if (this.vertical && Punctuations.IndexOf(c) >= 0)
                center = new PointF(center.X + e * 0.6f * this.ScaleX, center.Y - e * 0.6f * this.ScaleY);
            else if (this.vertical && SmallKana.IndexOf(c) >= 0)
                center = new PointF(center.X + e * 0.1f * this.ScaleX, center.Y - e * 0.12f * this.ScaleY);
            this.Glyphs.Add(new Glyph { Char = c, Center = center, Size = e, Width = width, Rotate = rotate });
            // Bounds grows by an unscaled e × e square around the centre, not by the exact glyph
            // outline.
            this.Bounds = RectangleF.Union(this.Bounds, new RectangleF(center.X - e / 2, center.Y - e / 2, e, e));
        }

        /// <summary>
        /// u と v の向きの矩形を枠の座標にする。縦書きの v は枠の右端から左へ測る。
        /// </summary>
        private RectangleF ToPage(float u, float v, float du, float dv)
        {
            if (this.vertical)
                return new RectangleF(this.rect.Right - v - dv, this.rect.Top + u, dv, du);
            return new RectangleF(this.rect.Left + u, this.rect.Top + v, du, dv);
        }
    }
}
