/*
 * Exercises the QGX picture library on one fixed two-layer picture. The picture is built in memory
 * and stored with QPictureSerializer. It is then read back four ways: by the serializer, by
 * QBitmapReader as a flattened bitmap, by the thumbnailer, and from a hand-written QGZ container
 * of two pictures. Each test instance gets its own temporary directory, which the constructor
 * creates and Dispose deletes with its contents. The pixel checks depend on the stripe and square
 * layout that MakePicture draws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using TelbeRo.Cube.Common.File;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Utility;
using TelbeRo.Cube.PaintLib.QGX.WinForms;
using Xunit;

namespace Leaflet.Tests
{
    public class QgxTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test writes into a fresh directory.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "qgx-" + Guid.NewGuid().ToString("N"));

        public QgxTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // 下のレイヤーは通常合成の赤地に縞、上のレイヤーは背景色(白)抜きで青い四角。
        static QPicture MakePicture(int bitCount, int width = 40)
        {
            var p = new QPicture();
            // Height 30 and two layers, as the round trip later asserts.
            p.Create(bitCount, width, 30, 2);
            p.Title = "テスト";
            // For 24 bits the pixel values are 0xRRGGBB colours. For 8 bits they are replaced by
            // palette indices 200–202, which hold the same three colours.
            uint red = 0xff3300, green = 0x33cc66, blue = 0x3366ff;
            if (bitCount == 8)
            {
                p.Palette = new QPalette(QPaletteType.HalfFix);
                p.Palette.Add(200, new QColor(0xff, 0x33, 0x00));
                p.Palette.Add(201, new QColor(0x33, 0xcc, 0x66));
                p.Palette.Add(202, new QColor(0x33, 0x66, 0xff));
                p.Layers[1].BackColor = 15; // HalfFix の白
                p.Layers[1].Dib.FillPixel(0, 0, width, 30, 15);
                red = 200; green = 201; blue = 202;
            }
            p.Layers[0].Name = "背景";
            p.Layers[0].BlendMode = QBlendMode.Normal;
            p.Layers[0].Dib.FillPixel(0, 0, width, 30, red);
            // Green stripes 3 rows tall every 6 rows (y 0–2, 6–8, …, 24–26) that stop 13 pixels
            // short of the right edge. At width 40 they cover x 0–26.
            for (int y = 0; y < 30; y += 6)
                p.Layers[0].Dib.FillPixel(0, y, width - 13, 3, green);
            p.Layers[1].Name = "レイヤー2";
            // The blue square covers x 9–21 and y 11–17; pixel (15, 14) lies inside it.
            p.Layers[1].Dib.FillPixel(9, 11, 13, 7, blue);
            return p;
        }

        static byte[] Store(QPicture p)
        {
            var stream = new MemoryStream();
            using (var writer = new QStreamBitWriter(stream))
                QPictureSerializer.Store(p, null, writer);
            // The array is read after the writer's using block ends, so anything written on
            // dispose is included; MemoryStream.ToArray still works on a closed stream.
            return stream.ToArray();
        }

        string Save(QPicture p)
        {
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".qgx");
            File.WriteAllBytes(path, Store(p));
            return path;
        }

        [Theory]
        [InlineData(8)]
        [InlineData(24)]
        public void StoredPictureLoadsBackEqual(int bitCount)
        {
            QPicture p = MakePicture(bitCount);
            // A non-default rate on the upper layer shows that the transparency rate is stored.
            p.Layers[1].TransparentRate = 250;
            var q = new QPicture();
            using (var reader = new QStreamBitReader(new MemoryStream(Store(p))))
                Assert.True(QPictureSerializer.Load(q, null, reader));

            Assert.Equal((bitCount, 40, 30, 2, "テスト"), (q.BitCount, q.Width, q.Height, q.LayerCount, q.Title));
            for (int i = 0; i < 2; i++)
            {
                QLayer a = p.Layers[i], b = q.Layers[i];
                Assert.Equal((a.Name, a.BlendMode, a.BackColor, a.TransparentRate), (b.Name, b.BlendMode, b.BackColor, b.TransparentRate));
                // Comparing the raw pixel buffers checks each layer's exact pixels, not just the
                // composite.
                Assert.Equal(a.Dib.Bits, b.Dib.Bits);
            }
            // At 24 bits both palettes are null, so these ?. comparisons compare null with null.
            Assert.Equal(p.Palette?.PaletteType, q.Palette?.PaletteType);
            Assert.Equal(p.Palette?.Entries, q.Palette?.Entries);
            // The flags are compared element by element as a bool sequence.
            Assert.Equal(p.Palette?.UsedFlags.Cast<bool>(), q.Palette?.UsedFlags.Cast<bool>());
        }

        [Fact]
        public void LoadQgxGivesFlattenedBitmap()
        {
            using (var bmp = (Bitmap)QBitmapReader.LoadQGX(Save(MakePicture(24)), true))
            {
                // The pixel checks read the composite. (1,1) is in a green stripe, (1,4) is in the
                // red gap below it, and (15,14) shows the upper layer's blue square.
                Assert.Equal(new Size(40, 30), bmp.Size);
                Assert.Equal(Color.FromArgb(0x33, 0xcc, 0x66), bmp.GetPixel(1, 1));
                Assert.Equal(Color.FromArgb(0xff, 0x33, 0x00), bmp.GetPixel(1, 4));
                Assert.Equal(Color.FromArgb(0x33, 0x66, 0xff), bmp.GetPixel(15, 14));
            }
        }

        [Fact]
        public void ThumbnailerMakesQgxThumbnail()
        {
            using (Image thumb = new QGXFileThumbnailer().CreateThumbnail(Save(MakePicture(8)), new Size(20, 20), false))
            {
                // The 40 x 30 picture fitted into 20 x 20 keeps its 4:3 aspect, so it becomes 20 x
                // 15.
                Assert.Equal(new Size(20, 15), thumb.Size);
                Color c = ((Bitmap)thumb).GetPixel(18, 2); // 縮小でわずかにずれる赤
                // At half scale (18,2) maps near source (36,4), right of where the stripes end at
                // x 26, so it is red. The tolerances absorb filtering.
                Assert.True(c.R > 0xf0 && Math.Abs(c.G - 0x33) < 4 && c.B < 4, c.ToString());
            }
        }

        [Fact]
        public void QgzGivesBothNamedIcons()
        {
            string path = Path.Combine(dir, "SozaiIcon.qgz");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The container as this test writes it: the 'QGZ' bytes and 0x1a, a 16-bit picture
                // count, then each picture as a 32-bit little-endian length followed by its stored
                // bytes.
                w.Write(new byte[] { (byte)'Q', (byte)'G', (byte)'Z', 0x1a });
                w.Write((ushort)2);
                foreach (QPicture p in new[] { MakePicture(24, 40), MakePicture(8, 24) })
                {
                    // Titles differ by width, so the two entries are not identical.
                    p.Title = "アイコン" + p.Width;
                    byte[] data = Store(p);
                    w.Write(data.Length);
                    w.Write(data);
                }
            }
            Image[] icons = QBitmapReader.LoadQGZ(path, true);
            // Sizes are compared in order, so the icons must come back in file order.
            Assert.Equal(new[] { new Size(40, 30), new Size(24, 30) }, icons.Select(i => i.Size));
        }

        [Fact]
        public void TruncatedOrForeignFileIsRefused()
        {
            string foreign = Path.Combine(dir, "foreign.qgx");
            File.WriteAllText(foreign, new string('x', 200));
            Assert.Equal("invalid header", Assert.Throws<IOException>(() => QBitmapReader.LoadQGX(foreign, true)).Message);

            byte[] data = Store(MakePicture(24));
            // Only the first half of a valid picture is given. Load must throw on reaching the end
            // rather than return false.
            using (var reader = new QStreamBitReader(new MemoryStream(data, 0, data.Length / 2)))
                Assert.Throws<EndOfStreamException>(() => QPictureSerializer.Load(new QPicture(), null, reader));
        }
    }
}
