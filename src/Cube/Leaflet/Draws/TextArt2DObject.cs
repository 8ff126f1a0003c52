/*
 * Draws text art by running Renderer inside the rectangle, stretched so that the pixels the
 * renderer actually paints fill it. The painted area is measured by rendering to a scratch bitmap
 * and scanning alpha. It is cached in artBounds and cleared when Data is set or read from a file.
 * Draw maps that area onto Rectangle under the base rotation. The Data setter resizes the
 * rectangle so the scale and the center stay the same.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using TelbeRo.Common.File;
using TelbeRo.Cube.Common.Drawing.TextArt2D;

namespace TelbeRo.Cube.Leaflet.Draws
{
    /// <summary>
    /// 文字アート。データからレンダラーで描き、描かれる範囲を矩形に合わせて伸ばす。
    /// </summary>
    internal class TextArt2DObject : RectangularObject
    {
        /// <summary>レンダラーの 1 pixel (96dpi) のプロジェクト座標 (0.1mm) での長さ</summary>
        internal const float PixelSize = 254f / 96;

        private TextArt2DData data = new TextArt2DData();

        /// <summary>レンダラーが描く範囲。データが変わったら null にして作り直す。</summary>
        private RectangleF? artBounds;

        internal override DrawObjectKind Kind
        {
            get { return DrawObjectKind.TextArt2D; }
        }

        /// <summary>
        /// 文字アートのデータ。替えると、前のデータでの拡大率と中心を保ったまま、矩形を新しい文字アートの大きさにする。
        /// 矩形が空なら原寸 (1 pixel を PixelSize) にする。
        /// </summary>
        internal TextArt2DData Data
        {
            get { return this.data; }
            set
            {
                RectangleF rc = this.Rectangle;
                // A new object (an empty rectangle) skips measuring its default data.
                RectangleF before = rc.Width > 0 && rc.Height > 0 ? this.ArtBounds : RectangleF.Empty;
                // before must be measured with the old data, so it is taken before the data and
                // the cache are replaced.
                this.data = value;
                this.artBounds = null;
                RectangleF after = this.ArtBounds;
                bool keep = before.Width > 0 && before.Height > 0;
                // For example, old art 200×100 shown in 400×200 (scale 2) with new art 300×100
                // gives 600×200. Without a usable before, 300×100 becomes about 794×265 at
                // PixelSize.
                var size = new SizeF(after.Width * (keep ? rc.Width / before.Width : PixelSize), after.Height * (keep ? rc.Height / before.Height : PixelSize));
                // The rectangle keeps its old center. Growing from 400 to 600 wide moves X left by
                // 100.
                this.Rectangle = new RectangleF(rc.X + (rc.Width - size.Width) / 2, rc.Y + (rc.Height - size.Height) / 2, size.Width, size.Height);
            }
        }

        /// <summary>
        /// レンダラーが描く範囲 (レンダラーの座標)。Windows ではメタファイルの大きさに当たる範囲で、
        /// ここではビットマップに描いて、描かれた画素を囲む矩形を求める。何も描かれなければ空。
        /// </summary>
        private RectangleF ArtBounds
        {
            get
            {
                if (this.artBounds == null)
                    this.artBounds = Measure(this.data);
                return this.artBounds.Value;
            }
        }

        private static RectangleF Measure(TextArt2DData data)
        {
            // One character takes less than Cell pixels with its edges and shadows. Lines run down, columns run right to
            // left into negative x, so the origin leaves room for every line with half a cell round them.
            const int Cell = 128;
            string[] lines = data.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Max(1, …) keeps at least one cell across when every line is empty. Lines are split
            // on "\r\n" only.
            int chars = Math.Max(1, lines.Max(l => l.Length));
            int across = data.Vertical ? lines.Length : chars, down = data.Vertical ? chars : lines.Length;
            // For example, vertical text with 3 lines gives left = 2 × 128 + 64 = 320 and a bitmap
            // 3 × 128 + 128 = 512 wide.
            int left = (data.Vertical ? lines.Length - 1 : 0) * Cell + Cell / 2, top = Cell / 2;
            using (var bmp = new Bitmap(across * Cell + Cell, down * Cell + Cell, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Translating puts the renderer's origin at (left, top), so drawing toward
                    // negative x or y still lands on the bitmap.
                    g.TranslateTransform(left, top);
                    Renderer.Render(g, data);
                }
                int w = bmp.Width, h = bmp.Height;
                var pixels = new int[w * h];
                BitmapData bits = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                // With 32bppArgb each int holds one pixel, with alpha in the top byte.
                Marshal.Copy(bits.Scan0, pixels, 0, pixels.Length);
                bmp.UnlockBits(bits);
                int l = w, t = h, r = -1, b = -1;
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        // Any nonzero alpha counts as painted, including faint antialiased edges.
                        if ((pixels[y * w + x] & 0xff000000) != 0)
                        {
                            l = Math.Min(l, x); r = Math.Max(r, x);
                            t = Math.Min(t, y); b = Math.Max(b, y);
                        }
                    }
                }
                // r stays −1 when nothing was painted. Otherwise +1 makes the right and bottom
                // exclusive, and subtracting left and top gives renderer coordinates. For example,
                // painted x from 64 to 191 with left 64 gives X 0 and width 128.
                return r < 0 ? RectangleF.Empty : RectangleF.FromLTRB(l - left, t - top, r + 1 - left, b + 1 - top);
            }
        }

        internal override void Draw(DrawArgs args)
        {
            RectangleF art = this.ArtBounds, rc = this.Rectangle;
            // Art or a rectangle with no size is skipped, which also keeps the scale below from
            // dividing by zero.
            if (art.Width <= 0 || art.Height <= 0 || rc.Width <= 0 || rc.Height <= 0)
                return;
            GraphicsState state = this.BeginRotation(args.G);
            // The transforms apply to points in reverse order. A renderer point moves by −art.X
            // and −art.Y, is scaled, then moves to rc, so the art's top-left corner lands on rc's
            // top-left corner.
            args.G.TranslateTransform(rc.X, rc.Y);
            args.G.ScaleTransform(rc.Width / art.Width, rc.Height / art.Height);
            args.G.TranslateTransform(-art.X, -art.Y);
            Renderer.Render(args.G, this.data);
            args.G.Restore(state);
        }

        #region IChunkSerializable メンバ

        protected new enum ChunkID : ushort
        {
            Data = 2001,
            End = 3001,
        }

        public override void OnWriteChunk(ChunkStream stream)
        {
            base.OnWriteChunk(stream);
            stream.WriteSerializableChunk((ushort)ChunkID.Data, this.data);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            switch ((ChunkID)id)
            {
                case ChunkID.Data:
                    // The data is read into the existing object and the cache is cleared. The
                    // rectangle is not resized here, so the saved rectangle is kept.
                    ChunkSerializer.ReadChunkStart(stream, length, this.data, null);
                    this.artBounds = null;
                    break;
                default:
                    base.OnReadChunk(stream, id, length, param);
                    break;
            }
        }

        #endregion
    }
}
