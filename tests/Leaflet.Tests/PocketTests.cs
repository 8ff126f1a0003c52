/*
 * Checks, without any forms, the index-print layout, the ini reader, the settings lookup beside
 * the executable, and the image thumbnailer. Each test builds its inputs directly, using file
 * names, in-memory bitmaps or temporary files, and any file it writes is deleted in a finally
 * block.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common;
using TelbeRo.Cube.Common.Pocket;
using Xunit;

namespace Leaflet.Tests
{
    public class PocketTests
    {
        /// <summary>
        /// The grid is columns × rows, and three names need ceil(3 / (cols·rows)) pages: A5P_2 is
        /// 1×2, so 3 images take 2 pages, and A4P_1 takes 3.
        /// </summary>
        [Theory]
        [InlineData((int)IndexPrintPreset.A4P_1, PaperKind.A4, 1, 1, 3)]
        [InlineData((int)IndexPrintPreset.A4P_24, PaperKind.A4, 4, 6, 1)]
        [InlineData((int)IndexPrintPreset.A5P_2, PaperKind.A5, 1, 2, 2)]
        [InlineData((int)IndexPrintPreset.A5P_15, PaperKind.A5, 3, 5, 1)]
        [InlineData((int)IndexPrintPreset.B5P_8, PaperKind.B5, 2, 4, 1)]
        public void PresetGivesPaperGridPageCountAndAFittingImageSize(int preset, PaperKind paper, int cols, int rows, int pages)
        {
            var print = new IndexPrint(new FileThumbnailers());
            print.SelectPreset((IndexPrintPreset)preset, new[] { "a.jpg", "b.jpg", "c.jpg" });

            Assert.Equal(paper, print.PaperKind);
            Assert.Equal(new Size(cols, rows), print.ImageCountPerPaper);
            Assert.Equal(pages, print.PageCount);
            // Each cell must be non-empty, and the whole grid must fit strictly inside the paper
            // in both directions.
            Assert.True(print.ImageSize.Width > 0 && print.ImageSize.Width * cols < print.PaperSize.Width);
            Assert.True(print.ImageSize.Height > 0 && print.ImageSize.Height * rows < print.PaperSize.Height);
        }

        [Fact]
        public void DrawPutsOnlyThatPagesImagesInTheirCells()
        {
            var print = new IndexPrint(new FileThumbnailers());
            // Two cells per page; only images[2] is red, so it can only appear on the page that
            // holds the third image, which Draw is given as 1.
            print.SelectPreset(IndexPrintPreset.A4P_2, new[] { "a.jpg", "b.jpg", "c.jpg" });
            var images = new Image[] { new Bitmap(10, 10), new Bitmap(10, 10), new Bitmap(10, 10) };
            using (Graphics g = Graphics.FromImage(images[2])) g.Clear(Color.Red);
            print.Thumbnails = images;
            print.DisplayNames = new[] { "a", "b", "c" };

            using (var page = new Bitmap(210, 297))
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    // Scaling by 0.1 maps the 2100×2970 page onto the 210×297 bitmap.
                    g.ScaleTransform(0.1f, 0.1f);
                    print.Draw(g, 1, true);
                }
                // Red in the upper half and white in the lower half: the third image fills the
                // first cell of its page, and the second cell stays empty.
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(105, 80).ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(105, 220).ToArgb());
            }
        }

        [Fact]
        public void IniReadsSectionsAndKeysIgnoringCaseAndGivesDefaultsOtherwise()
        {
            string path = Path.GetTempFileName();
            // Written in code page 932, with a quoted value, lower-case section and key names, and
            // a non-numeric value.
            File.WriteAllText(path, "[POCKET]\r\nPocket1 = \"写真|C:\\photo\"\r\n[user]\r\npocketlock=1\r\nBad=x\r\n", Encoding.GetEncoding(932));
            try
            {
                var ini = new IniFile(path);
                // The quotes around the value are stripped.
                Assert.Equal("写真|C:\\photo", ini.ReadString("POCKET", "Pocket1", ""));
                // Section and key names match regardless of case.
                Assert.Equal(1, ini.ReadInt("USER", "PocketLock", 0));
                // A value that does not parse as a number gives the default.
                Assert.Equal(7, ini.ReadInt("USER", "Bad", 7));
                // A key that exists only in another section gives the default.
                Assert.Equal("", ini.ReadString("USER", "Pocket1", ""));
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, reads fall back to the default instead of failing.
            Assert.Equal(3, new IniFile(path).ReadInt("USER", "PocketLock", 3));
        }

        [Fact]
        public void SettingReadsCubeNetIniBesideTheExecutable()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CubeNet.ini");
            File.WriteAllText(path, "[USER]\r\nUserName=たろう\r\n[PATH]\r\nSozai=/tmp/sozai\r\n", Encoding.GetEncoding(932));
            try
            {
                Assert.Equal("たろう", Setting.UserName);
                // The configured path comes back with a trailing separator when true is passed.
                Assert.Equal("/tmp/sozai" + Path.DirectorySeparatorChar, Setting.GetSozaiPath(true));
            }
            finally
            {
                File.Delete(path);
            }
            // Read again after the file is deleted: empty user name, EasyMode off, and the Sozai
            // folder beside the executable, with no trailing separator, when false is passed.
            Assert.Equal("", Setting.UserName);
            Assert.False(Setting.EasyMode);
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sozai"), Setting.GetSozaiPath(false));
        }

        [Fact]
        public void ImageThumbnailFitsTheLimitAndEnlargesOnlyWhenStretched()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var bmp = new Bitmap(200, 100)) bmp.Save(path, ImageFormat.Png);
            try
            {
                var thumbnailer = new ImageFileThumbnailer();
                // Unstretched, 200×100 shrinks into 50×50 by min(50/200, 50/100) = 0.25, giving
                // 50×25; into 400×400 it keeps its own size; stretched, it grows by min(2, 4) = 2
                // to 400×200.
                using (Image small = thumbnailer.CreateThumbnail(path, new Size(50, 50), false))
                    Assert.Equal(new Size(50, 25), small.Size);
                using (Image same = thumbnailer.CreateThumbnail(path, new Size(400, 400), false))
                    Assert.Equal(new Size(200, 100), same.Size);
                using (Image large = thumbnailer.CreateThumbnail(path, new Size(400, 400), true))
                    Assert.Equal(new Size(400, 200), large.Size);
                // A missing file gives null rather than an exception.
                Assert.Null(thumbnailer.CreateThumbnail(path + ".txt", new Size(50, 50), false));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
