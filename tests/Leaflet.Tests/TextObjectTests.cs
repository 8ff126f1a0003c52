/*
 * Tests TextObject layout, persistence and drawing. Layout() is called directly to read
 * per-character line numbers, cells and glyph centres in project units of 0.1 mm. A Project
 * holding one text box is written with ChunkSerializer and read back into a fresh Project. Render
 * paints the object onto a 200-pixel bitmap at half scale, and Count tallies coloured or non-white
 * pixels in pixel rectangles. Each test builds its own objects, so no state is shared between
 * tests.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Draws.Texts.Data;
using TelbeRo.Cube.Leaflet.Projects;

using Xunit;

namespace Leaflet.Tests
{
    public class TextObjectTests
    {
        /// <summary>72 ポイントの文字 1 つの大きさ (0.1mm)</summary>
        private const float Em = 254;

        /// <summary>幅が columns 文字分の横書きの枠に 72 ポイントで並べた各文字の行</summary>
        private static int[] Lines(string text, float columns) =>
            new TextObject { Text = text, FontSize = 72, LineSpace = 0, Rectangle = new RectangleF(0, 0, Em * columns, Em * 4) }.Layout().LineOf;

        [Fact]
        public void KinsokuKeepsClosingMarksOffTheLineStart()
        {
            // 5 文字目で折り返す。
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1 }, Lines("あいうえおかき", 5));
            // 行頭に来る 。と 」は前の文字を連れて次の行へ行く (」。と続けばその前から)。
            Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1 }, Lines("あいうえお。か", 5));
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 1 }, Lines("あいうえ」。か", 5));
            // 改行の後の行は禁則に関わらない。
            Assert.Equal(new[] { 0, 0, 1, 1 }, Lines("あ\n。い", 5));
        }

        [Fact]
        public void BothEndsSpreadsEveryLineButTheLast()
        {
            // 5.5 Em fits five characters but not six, so the eight characters split 5 + 3 and the
            // half-Em slack on the first line is spread between its characters.
            var text = new TextObject { Text = "あいうえおかきく", FontSize = 72, Alignment = TextAlignment.BothEnds, Rectangle = new RectangleF(100, 0, Em * 5.5f, Em * 4) };
            RectangleF[] cells = text.Layout().Cells;
            // The left offset of 100 checks that the spread starts from the frame edge and not
            // from zero.
            Assert.Equal(100f, cells[0].Left, 2);
            Assert.Equal(100 + Em * 5.5f, cells[4].Right, 2);
            // The last line starts at the frame edge and cells 5 and 6 touch, so no extra space
            // was inserted on it.
            Assert.Equal(100f, cells[5].Left, 2);
            Assert.Equal(cells[5].Right, cells[6].Left, 2);
        }

        [Fact]
        public void VerticalTextRunsDownTheColumnsFromRightToLeft()
        {
            // Each column is one Em wide and five Em tall, so the first column lies against the
            // right edge at x = 4 Em; the newline at index 2 sends い, at index 3, into the next
            // column to the left.
            var text = new TextObject { Text = "あ。\nい", FontSize = 72, Vertical = true, Rectangle = new RectangleF(0, 0, Em * 4, Em * 5) };
            TextLayout layout = text.Layout();
            RectangleF[] cells = layout.Cells;
            Assert.Equal(Em * 4, cells[0].Right, 2);
            Assert.Equal(0f, cells[0].Top, 2);
            Assert.Equal(cells[0].Bottom, cells[1].Top, 2);
            Assert.Equal(cells[0].Left, cells[1].Left, 2);
            // Cell 3 belongs to the second column, which must lie wholly to the left of the first.
            Assert.True(cells[3].Right <= cells[0].Left);
            // 縦書きの 。は文字の枠の右上に寄る。
            PointF dot = layout.Glyphs[1].Center;
            // Compares the glyph centre with the centre of its cell: larger X and smaller Y mean
            // the upper-right quarter.
            Assert.True(dot.X > cells[1].Left + cells[1].Width / 2 && dot.Y < cells[1].Top + cells[1].Height / 2);
        }

        [Fact]
        public void TextBoxWrittenAndReadBackKeepsEveryPropertyAndItsRubies()
        {
            var project = new Project(new SizeF(2970, 2100), FoldMode.None);
            var text = new TextObject
            {
                Rectangle = new RectangleF(10, 20, 300, 400), Angle = 30, Text = "漢字\nかな", FontFace = "IPAMincho", FontSize = 9.5f, Bold = true, Italic = true, Underline = true,
                Color = Color.Red, EdgeWidth = EdgeWidth.Heavy, EdgeColor = Color.Blue, Vertical = true, Alignment = TextAlignment.Far, LineAlignment = TextAlignment.BothEnds,
                CharSpace = 1.25f, LineSpace = 0.75f, VLong = true, HLong = true, Upper = true, Under = true, Power = PowerMode.DrawCircle, LMode = LMode.BottomRight,
            };
            text.Rubies.Add(new TextRuby { Start = 0, Length = 2, Ruby = new Ruby { Text = "かんじ", AutoSize = false, Interval = 3.5f } });
            project.CurPage.DrawObjects.Add(text);
            var stream = new MemoryStream();
            // Serialize and Unserialize take the same prefix; Unserialize works on a byte array,
            // and MemoryStream.ToArray copies the whole buffer whatever the stream position, so no
            // rewind is needed.
            ChunkSerializer.Serialize(stream, Project.FilePrefix, project);
            var read = new Project();
            ChunkSerializer.Unserialize(stream.ToArray(), Project.FilePrefix, read);

            var t = Assert.IsType<TextObject>(Assert.Single(read.Pages[0].DrawObjects));
            // Colours are compared by ToArgb because Color equality also compares the name, and a
            // read-back colour need not carry the known-colour name Color.Red does.
            Assert.Equal(new object[] { text.Rectangle, 30f, "漢字\nかな", "IPAMincho", 9.5f, true, true, true, Color.Red.ToArgb(), EdgeWidth.Heavy, Color.Blue.ToArgb(), true },
                new object[] { t.Rectangle, t.Angle, t.Text, t.FontFace, t.FontSize, t.Bold, t.Italic, t.Underline, t.Color.ToArgb(), t.EdgeWidth, t.EdgeColor.ToArgb(), t.Vertical });
            Assert.Equal(new object[] { TextAlignment.Far, TextAlignment.BothEnds, 1.25f, 0.75f, true, true, true, true, PowerMode.DrawCircle, LMode.BottomRight },
                new object[] { t.Alignment, t.LineAlignment, t.CharSpace, t.LineSpace, t.VLong, t.HLong, t.Upper, t.Under, t.Power, t.LMode });
            TextRuby ruby = Assert.Single(t.Rubies);
            Assert.Equal(new object[] { 0, 2, "かんじ", false, 3.5f }, new object[] { ruby.Start, ruby.Length, ruby.Ruby.Text, ruby.Ruby.AutoSize, ruby.Ruby.Interval });

            // 元に戻すときのように同じものへ読み直すと、後から足したルビは消え、縁取りなしは Color.Empty に戻る。
            var plain = new MemoryStream();
            ChunkSerializer.Serialize(plain, "", new TextObject());
            // The empty prefix matches the one used to write, and t already holds data, so this
            // checks that reading replaces state rather than merging into it.
            ChunkSerializer.Unserialize(plain.ToArray(), "", t);
            Assert.Empty(t.Rubies);
            Assert.Equal(Color.Empty, t.EdgeColor);
        }

        private static Bitmap Render(TextObject text, DrawMode mode = DrawMode.Print)
        {
            var bmp = new Bitmap(200, 200);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // プロジェクト座標 (0.1mm) の 0..400 を 200 pixel に描く。
                g.ScaleTransform(0.5f, 0.5f);
                // The device-to-project matrix is the inverse of the half-scale transform, scaling
                // by 2 to map pixels back to 0.1 mm.
                text.Draw(new DrawArgs { G = g, Mode = mode, ProjectToDeviceMatrix = g.Transform, DeviceToProjectMatrix = new Matrix(2, 0, 0, 2, 0, 0) });
            }
            return bmp;
        }

        /// <summary>rc の中の color の pixel の数。color がなければ白でない pixel の数。</summary>
        private static int Count(Bitmap bmp, Rectangle rc, Color? color = null) =>
            Enumerable.Range(rc.Left, rc.Width).Sum(x => Enumerable.Range(rc.Top, rc.Height).Count(y => color == null ? bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb() : bmp.GetPixel(x, y).ToArgb() == color.Value.ToArgb()));

        [Fact]
        public void DrawingPaintsGlyphsInsideTheBoxWithTheEdgeUnderAndTheRubyAbove()
        {
            // 枠は pixel で (0, 100)-(200, 200)。24 ポイントの文字は 42 pixel。
            var text = new TextObject { Text = "あい", FontSize = 24, Color = Color.Blue, Rectangle = new RectangleF(0, 200, 400, 200), Power = PowerMode.FillCircle };
            // Count compares ToArgb values because GetPixel returns unnamed colours, and with no
            // colour given it counts every pixel that is not white.
            using (var bmp = Render(text))
            {
                // The upper half, pixel rows 0 to 99, lies outside the frame, so any non-white
                // pixel there would mean drawing leaked above the box.
                Assert.True(Count(bmp, new Rectangle(0, 100, 200, 100), Color.Blue) > 200);
                Assert.Equal(0, Count(bmp, new Rectangle(0, 0, 200, 100)));
            }
            text.EdgeColor = Color.Red;
            text.EdgeWidth = EdgeWidth.Heavy;
            text.Rubies.Add(new TextRuby { Start = 1, Length = 1, Ruby = new Ruby { Text = "い" } });
            using (var bmp = Render(text))
            {
                Assert.True(Count(bmp, new Rectangle(0, 100, 200, 100), Color.Red) > 100);
                // ルビは強調の印の上、2 文字目の上だけにある。
                RectangleF[] cells = text.Layout().Cells;
                // cells[1].Top / 2 turns the cell top into a pixel row; the band runs from the
                // frame top at row 100 down to 17 pixels above that row.
                int band = (int)(cells[1].Top / 2) - 17 - 100;
                // The band over the second cell must hold ruby pixels, while the same band over
                // the first cell, trimmed 2 pixels short of its right edge, must stay white.
                Assert.True(Count(bmp, new Rectangle((int)(cells[1].Left / 2), 100, (int)(cells[1].Width / 2), band)) > 50);
                Assert.Equal(0, Count(bmp, new Rectangle(0, 100, (int)(cells[0].Right / 2) - 2, band)));
            }
            // 空の枠は画面でだけ薄い点線で示す。
            text.Text = "";
            text.Power = PowerMode.None;
            // Rows 99 to 101 straddle the frame's top edge at pixel row 100, where the dotted
            // outline falls.
            using (var bmp = Render(text, DrawMode.Edit))
                Assert.True(Count(bmp, new Rectangle(0, 99, 200, 3)) > 20);
            using (var bmp = Render(text))
                Assert.Equal(0, Count(bmp, new Rectangle(0, 0, 200, 200)));
        }
    }
}
