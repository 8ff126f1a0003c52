/*
 * Holds a text frame's properties, reads and writes them as chunks, and turns them into paths to
 * draw. Draw asks CreatePaths for glyph outlines placed by a TextLayout, plus underlines, emphasis
 * circles and an optional corner L. It strokes them with the edge pen when the edge colour is
 * visible and fills them with the text colour, all inside the rotation state. GetBounds runs the
 * same layout and widens it by half the edge pen. Each TextRuby is written as a nested chunk; on
 * reading, OnReadReady empties the list before Ruby chunks append to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws.Texts.Data;

namespace TelbeRo.Cube.Leaflet.Draws.Texts
{
    /// <summary>縁取りの太さ</summary>
    internal enum EdgeWidth : byte
    {
        Thin = 0,
        Heavy,
    }

    /// <summary>
    /// ルビを振った文字の範囲
    /// </summary>
    internal class TextRuby : IChunkSerializable
    {
        /// <summary>ルビを振る最初の文字の位置</summary>
        internal int Start { get; set; }
        /// <summary>ルビを振る文字の数</summary>
        internal int Length { get; set; }
        /// <summary>
        /// Created up front so a Ruby chunk can be read into it in place.
        /// </summary>
        internal Ruby Ruby { get; set; } = new Ruby();

        #region IChunkSerializable メンバ

        /// <summary>ファイルに保存されるので、既存の値は変えないこと。</summary>
        private enum ChunkID : ushort
        {
            Start = 1,
            Length = 2,
            Ruby = 3,
        }

        public void OnWriteChunk(ChunkStream stream)
        {
            stream.WriteIntChunk((ushort)ChunkID.Start, this.Start);
            stream.WriteIntChunk((ushort)ChunkID.Length, this.Length);
            stream.WriteSerializableChunk((ushort)ChunkID.Ruby, this.Ruby);
        }

        /// <summary>
        /// Ids not listed here fall through without reading anything.
        /// </summary>
        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Start:
                    this.Start = stream.ReadInt();
                    break;
                case ChunkID.Length:
                    this.Length = stream.ReadInt();
                    break;
                case ChunkID.Ruby:
                    ChunkSerializer.ReadChunkStart(stream, length, this.Ruby, null);
                    break;
            }
        }

        /// <summary>
        /// Nothing to reset: TextObject creates a fresh TextRuby for every Ruby chunk it reads.
        /// </summary>
        public void OnReadReady()
        {
        }

        public void OnReadSuccess()
        {
        }

        #endregion
    }

    /// <summary>
    /// 文字の枠。横書きと縦書き、禁則処理、文字と行の間隔、縁取り、強調、ルビを持つ。
    /// </summary>
    internal class TextObject : RectangularObject
    {
        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.Text; }
        }

        /// <summary>文字。行は "\n" で区切る。</summary>
        internal string Text { get; set; } = "";
        /// <summary>
        /// Tried first by CreateFontFamily; if it cannot be made, DefaultFontFace and then one more
        /// face are tried.
        /// </summary>
        internal string FontFace { get; set; } = DefaultFontFace;
        /// <summary>文字の大きさ (ポイント)</summary>
        internal float FontSize { get; set; } = DefaultFontSize;
        internal bool Bold { get; set; }
        internal bool Italic { get; set; }
        internal bool Underline { get; set; }
        internal Color Color { get; set; } = Color.Black;
        /// <summary>
        /// Chooses between 0.06 and 0.16 em in EdgePenWidth.
        /// </summary>
        internal EdgeWidth EdgeWidth { get; set; }
        /// <summary>縁取りの色。Color.Empty なら縁取りなし。</summary>
        internal Color EdgeColor { get; set; } = Color.Empty;
        /// <summary>縦書きか</summary>
        internal bool Vertical { get; set; }
        /// <summary>行の中の文字の揃え</summary>
        internal TextAlignment Alignment { get; set; }
        /// <summary>枠の中の行の揃え</summary>
        internal TextAlignment LineAlignment { get; set; }
        /// <summary>文字の間隔 (文字の大きさに対する倍率、1 が標準)</summary>
        internal float CharSpace { get; set; } = 1f;
        /// <summary>行の間隔 (文字の大きさに対する空き)</summary>
        internal float LineSpace { get; set; } = DefaultLineSpace;
        /// <summary>縦長の文字</summary>
        internal bool VLong { get; set; }
        /// <summary>横長の文字</summary>
        internal bool HLong { get; set; }
        /// <summary>上付き</summary>
        internal bool Upper { get; set; }
        /// <summary>下付き</summary>
        internal bool Under { get; set; }
        /// <summary>強調の印</summary>
        internal PowerMode Power { get; set; }
        /// <summary>L 字の角の印</summary>
        internal LMode LMode { get; set; }
        /// <summary>ルビ</summary>
        internal List<TextRuby> Rubies { get; private set; } = new List<TextRuby>();

        /// <summary>
        /// Also the second face CreateFontFamily tries.
        /// </summary>
        internal const string DefaultFontFace = "IPAGothic";
        /// <summary>
        /// About 84.7 project units once EmSize converts it.
        /// </summary>
        internal const float DefaultFontSize = 24;
        internal const float DefaultLineSpace = 0.5f;

        /// <summary>太字と斜体。family にその形がなければ標準にする (GDI+ はない形のフォントを作れない)。</summary>
        private FontStyle GetFontStyle(FontFamily family)
        {
            FontStyle style = (this.Bold ? FontStyle.Bold : FontStyle.Regular) | (this.Italic ? FontStyle.Italic : FontStyle.Regular);
            // If the combined bold-italic style is missing, the result is Regular, even if bold or
            // italic alone would exist.
            return family.IsStyleAvailable(style) ? style : FontStyle.Regular;
        }

        /// <summary>文字の大きさ (プロジェクト座標)</summary>
        private float EmSize
        {
            // The same conversion TextLayout uses: 254/72 turns points into tenths of a
            // millimetre.
            get { return this.FontSize * 254 / 72; }
        }

        /// <summary>知らない名前のフォントを作ったときにできるフォントの名前。Windows では作れずに例外になるので null。</summary>
        private static string unknownFamilyName;
        /// <summary>
        /// Static, so the probe below runs once for all text objects.
        /// </summary>
        private static bool unknownFamilyChecked;

        /// <summary>
        /// FontFace のフォントを作る。入っていなければ日本語の字形を持つフォントにする。呼び出し側で破棄すること。
        /// </summary>
        internal FontFamily CreateFontFamily()
        {
            // libgdiplus は知らない名前に例外を出さず別のフォントを返すので、その名前と比べる。
            if (!unknownFamilyChecked)
            {
                try
                {
                    // A name not expected to exist; if creation succeeds, the family returned is
                    // what unknown names resolve to.
                    using (FontFamily f = new FontFamily("TelbeRo Unknown Font"))
                        unknownFamilyName = f.Name;
                }
                catch (ArgumentException)
                {
                }
                // Marked as checked even when the probe threw. unknownFamilyName then stays null,
                // so the comparison below accepts any family that can be created.
                unknownFamilyChecked = true;
            }
            foreach (string face in new[] { this.FontFace, DefaultFontFace, "ＭＳ ゴシック" })
            {
                try
                {
                    FontFamily f = new FontFamily(face);
                    // Rejects the substitute family unless its own name was asked for. Example: if
                    // unknown names resolve to family X, a missing face yields X and is disposed
                    // here, but asking for X itself keeps it.
                    if (f.Name != unknownFamilyName || face == unknownFamilyName)
                        return f;
                    f.Dispose();
                }
                catch (ArgumentException)
                {
                }
            }
            // The last resort when none of the three faces can be created.
            return new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
        }

        /// <summary>
        /// 文字を 1 文字ずつ枠の中に並べる。
        /// </summary>
        internal TextLayout Layout()
        {
            // TextLayout uses the family only inside its constructor, so disposing it once the
            // layout is built leaves the layout's results in place.
            using (FontFamily family = this.CreateFontFamily())
                return new TextLayout(this, family, this.GetFontStyle(family));
        }

        /// <summary>
        /// 文字の字形のパス (glyphs) と、下線、強調の印、L 字の印のパス (marks) を回転前の座標で作る。
        /// </summary>
        private void CreatePaths(GraphicsPath glyphs, GraphicsPath marks)
        {
            using (FontFamily family = this.CreateFontFamily())
            using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
            {
                FontStyle style = this.GetFontStyle(family);
                TextLayout layout = new TextLayout(this, family, style);
                // 字形の em の枠の縦の中心 (em に対する割合)。CJK のフォントは em の枠の上端がベースラインの 0.88 em 上にある。
                float cy = (float)family.GetCellAscent(style) / family.GetEmHeight(style) - 0.38f;
                foreach (TextLayout.Glyph glyph in layout.Glyphs)
                {
                    using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
                    using (Matrix m = new Matrix())
                    {
                        // The glyph is built at the origin with its layout size, so the em of the
                        // path equals glyph.Size in project units.
                        path.AddString(glyph.Char.ToString(), family, (int)style, glyph.Size, PointF.Empty, sf);
                        // The steps, in order: centre the glyph on the origin, optionally turn it
                        // sideways, apply the long-character scale, then move it to its centre.
                        // Rotating before scaling makes VLong and HLong stretch the page axes, not
                        // the glyph's own axes.
                        m.Translate(-glyph.Width / 2, -cy * glyph.Size);
                        if (glyph.Rotate)
                            m.Rotate(90, MatrixOrder.Append);
                        m.Scale(layout.ScaleX, layout.ScaleY, MatrixOrder.Append);
                        m.Translate(glyph.Center.X, glyph.Center.Y, MatrixOrder.Append);
                        path.Transform(m);
                        glyphs.AddPath(path, false);
                    }
                }
                // Underlines go into marks, so they share the marks' stroke and fill.
                foreach (RectangleF rc in layout.Underlines)
                    marks.AddRectangle(rc);
                foreach (RectangleF rc in layout.Marks)
                {
                    marks.AddEllipse(rc);
                    if (this.Power == PowerMode.DrawCircle)
                    {
                        // Shrinks the circle to 60% of its width; with the Alternate fill mode
                        // Draw gives marks, the ring between the two ellipses is filled and the
                        // centre left open.
                        rc.Inflate(-rc.Width * 0.2f, -rc.Height * 0.2f);
                        marks.AddEllipse(rc);
                    }
                }
            }
            if (this.LMode != LMode.None)
            {
                // 枠の角に、辺に沿う L 字を置く。
                RectangleF rc = this.Rectangle;
                // TopLeft and BottomLeft put the corner on the left, and TopLeft and TopRight put
                // it on top; dx and dy point from the corner into the frame.
                bool left = this.LMode == LMode.TopLeft || this.LMode == LMode.BottomLeft, top = this.LMode == LMode.TopLeft || this.LMode == LMode.TopRight;
                float x = left ? rc.Left : rc.Right, y = top ? rc.Top : rc.Bottom, dx = left ? 1 : -1, dy = top ? 1 : -1;
                // The arm length is one em but at most half the shorter side, and the thickness is
                // 8% of the em but at most half the arm. Example: em 84.7 in a 100 × 60 frame
                // gives a = 30 and t ≈ 6.8.
                float a = Math.Min(this.EmSize, Math.Min(rc.Width, rc.Height) / 2), t = Math.Min(this.EmSize * 0.08f, a / 2);
                // Six points trace the L along both edges from the corner, so the shape stays
                // inside the frame.
                marks.AddPolygon(new PointF[] {
                    new PointF(x, y), new PointF(x + dx * a, y), new PointF(x + dx * a, y + dy * t),
                    new PointF(x + dx * t, y + dy * t), new PointF(x + dx * t, y + dy * a), new PointF(x, y + dy * a) });
            }
        }

        /// <summary>縁取りのペンの幅。半分が字形の外に出る。</summary>
        private float EdgePenWidth
        {
            // Example: 24 pt gives EmSize ≈ 84.7, so the pen is about 5.1 thin or 13.5 heavy.
            get { return this.EmSize * (this.EdgeWidth == EdgeWidth.Heavy ? 0.16f : 0.06f); }
        }

        /// <summary>
        /// 縁取りを描いてから、その上を文字の色で塗る。空の枠は画面の上でだけ薄い点線で示す。
        /// </summary>
        internal override void Draw(DrawArgs args)
        {
            Graphics g = args.G;
            GraphicsState state = this.BeginRotation(g);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Blank text gets the dashed guide only in Edit mode; in other modes only what
            // CreatePaths still adds, such as an L mark, appears.
            if (string.IsNullOrWhiteSpace(this.Text) && args.Mode == DrawMode.Edit)
            {
                // A pen width of 0 draws one device pixel wide whatever the transform.
                using (Pen pen = new Pen(Color.LightGray, 0) { DashStyle = DashStyle.Dash })
                {
                    RectangleF rc = this.Rectangle;
                    g.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
                }
            }
            using (GraphicsPath glyphs = new GraphicsPath(FillMode.Winding))
            using (GraphicsPath marks = new GraphicsPath(FillMode.Alternate))
            {
                this.CreatePaths(glyphs, marks);
                // Tests alpha rather than comparing with Color.Empty, so any fully transparent
                // edge colour also skips the stroke.
                if (this.EdgeColor.A != 0)
                {
                    // Round joins keep sharp glyph corners from spiking at wide pen widths.
                    using (Pen pen = new Pen(this.EdgeColor, this.EdgePenWidth) { LineJoin = LineJoin.Round })
                    {
                        g.DrawPath(pen, glyphs);
                        g.DrawPath(pen, marks);
                    }
                }
                using (Brush brush = new SolidBrush(this.Color))
                {
                    g.FillPath(brush, glyphs);
                    g.FillPath(brush, marks);
                }
            }
            g.Restore(state);
        }

        internal override RectangleF GetBounds()
        {
            // Lays the text out again on every call. TextLayout.Bounds starts from the frame and
            // includes cells, glyphs, ruby and marks beyond it; widening by half the pen covers
            // the stroke outside the glyphs.
            RectangleF rc = this.Layout().Bounds;
            rc.Inflate(this.EdgePenWidth / 2, this.EdgePenWidth / 2);
            return this.RotatedBounds(rc);
        }

        #region IChunkSerializable メンバ

        /// <summary>
        /// Ids not listed here are passed on to the base reader, and End is not written by
        /// OnWriteChunk.
        /// </summary>
        protected new enum ChunkID : ushort
        {
            Text = 2001,
            FontFace = 2002,
            FontSize = 2003,
            Bold = 2004,
            Italic = 2005,
            Underline = 2006,
            Color = 2007,
            EdgeWidth = 2008,
            EdgeColor = 2009,
            Vertical = 2010,
            Alignment = 2011,
            LineAlignment = 2012,
            CharSpace = 2013,
            LineSpace = 2014,
            VLong = 2015,
            HLong = 2016,
            Upper = 2017,
            Under = 2018,
            Power = 2019,
            LMode = 2020,
            Ruby = 2021,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            // Base chunks come first, then one chunk per property, with enums stored as single
            // bytes.
            base.OnWriteChunk(stream);
            stream.WriteStringChunk((ushort)ChunkID.Text, this.Text);
            stream.WriteStringChunk((ushort)ChunkID.FontFace, this.FontFace);
            stream.WriteFloatChunk((ushort)ChunkID.FontSize, this.FontSize);
            stream.WriteBoolChunk((ushort)ChunkID.Bold, this.Bold);
            stream.WriteBoolChunk((ushort)ChunkID.Italic, this.Italic);
            stream.WriteBoolChunk((ushort)ChunkID.Underline, this.Underline);
            stream.WriteColorChunk((ushort)ChunkID.Color, this.Color);
            stream.WriteByteChunk((ushort)ChunkID.EdgeWidth, (byte)this.EdgeWidth);
            stream.WriteColorChunk((ushort)ChunkID.EdgeColor, this.EdgeColor);
            stream.WriteBoolChunk((ushort)ChunkID.Vertical, this.Vertical);
            stream.WriteByteChunk((ushort)ChunkID.Alignment, (byte)this.Alignment);
            stream.WriteByteChunk((ushort)ChunkID.LineAlignment, (byte)this.LineAlignment);
            stream.WriteFloatChunk((ushort)ChunkID.CharSpace, this.CharSpace);
            stream.WriteFloatChunk((ushort)ChunkID.LineSpace, this.LineSpace);
            stream.WriteBoolChunk((ushort)ChunkID.VLong, this.VLong);
            stream.WriteBoolChunk((ushort)ChunkID.HLong, this.HLong);
            stream.WriteBoolChunk((ushort)ChunkID.Upper, this.Upper);
            stream.WriteBoolChunk((ushort)ChunkID.Under, this.Under);
            stream.WriteByteChunk((ushort)ChunkID.Power, (byte)this.Power);
            stream.WriteByteChunk((ushort)ChunkID.LMode, (byte)this.LMode);
            // ルビは 1 つずつ入れ子で書く。
            foreach (TextRuby ruby in this.Rubies)
                stream.WriteSerializableChunk((ushort)ChunkID.Ruby, ruby);
        }

        public override void OnReadReady()
        {
            // 読み直すとき (元に戻す) に前のルビを残さない。
            this.Rubies.Clear();
            // The list is emptied before the base class prepares, so chunks read afterwards start
            // from an empty list.
            base.OnReadReady();
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Text:
                    this.Text = stream.ReadString(length);
                    break;
                case ChunkID.FontFace:
                    this.FontFace = stream.ReadString(length);
                    break;
                case ChunkID.FontSize:
                    this.FontSize = stream.ReadFloat();
                    break;
                case ChunkID.Bold:
                    this.Bold = stream.ReadBool();
                    break;
                case ChunkID.Italic:
                    this.Italic = stream.ReadBool();
                    break;
                case ChunkID.Underline:
                    this.Underline = stream.ReadBool();
                    break;
                case ChunkID.Color:
                    this.Color = stream.ReadColor();
                    break;
                case ChunkID.EdgeWidth:
                    this.EdgeWidth = (EdgeWidth)stream.ReadByte();
                    break;
                case ChunkID.EdgeColor:
                    // 縁取りなしは Color.Empty に戻す。
                    Color edge = stream.ReadColor();
                    // Color.Empty and transparent black both have ARGB 0, so either one reads back
                    // as Color.Empty.
                    this.EdgeColor = edge.ToArgb() == 0 ? Color.Empty : edge;
                    break;
                case ChunkID.Vertical:
                    this.Vertical = stream.ReadBool();
                    break;
                case ChunkID.Alignment:
                    this.Alignment = (TextAlignment)stream.ReadByte();
                    break;
                case ChunkID.LineAlignment:
                    this.LineAlignment = (TextAlignment)stream.ReadByte();
                    break;
                case ChunkID.CharSpace:
                    this.CharSpace = stream.ReadFloat();
                    break;
                case ChunkID.LineSpace:
                    this.LineSpace = stream.ReadFloat();
                    break;
                case ChunkID.VLong:
                    this.VLong = stream.ReadBool();
                    break;
                case ChunkID.HLong:
                    this.HLong = stream.ReadBool();
                    break;
                case ChunkID.Upper:
                    this.Upper = stream.ReadBool();
                    break;
                case ChunkID.Under:
                    this.Under = stream.ReadBool();
                    break;
                case ChunkID.Power:
                    this.Power = (PowerMode)stream.ReadByte();
                    break;
                case ChunkID.LMode:
                    this.LMode = (LMode)stream.ReadByte();
                    break;
                case ChunkID.Ruby:
                    TextRuby ruby = new TextRuby();
                    ChunkSerializer.ReadChunkStart(stream, length, ruby, null);
                    // Rubies are appended in file order, which is the order OnWriteChunk wrote
                    // them.
                    this.Rubies.Add(ruby);
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
