using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TelbeRo.Common.Drawing
{
    /// <summary>
    /// 矩形のぼかし影を描画するクラス
    /// </summary>
    /// <remarks>
    /// The shadow is a blurred black copy of the rectangle that reaches radius pixels beyond each
    /// edge. A (2 × radius + 1) square stamp holds the four corners, one pixel of each edge and
    /// the centre; corners are drawn from it and edges are tiled from it.
    /// </remarks>
    internal class RectangularDropShadow : IDisposable
    {
        private int radius;
        private float opacity;
        private Bitmap stamp;
        private TextureBrush topBrush, bottomBrush, leftBrush, rightBrush;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="radius">影の広がり[pixel]</param>
        /// <param name="opacity">矩形に接する部分の不透明度(0～1)</param>
        internal RectangularDropShadow(int radius, float opacity)
        {
            this.radius = radius;
            this.opacity = opacity;

            int size = radius * 2 + 1;
            stamp = new Bitmap(size, size, PixelFormat.Format32bppArgb);
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    int alpha = (int)(255 * opacity * Falloff(Math.Abs(x - radius)) * Falloff(Math.Abs(y - radius)));
                    stamp.SetPixel(x, y, Color.FromArgb(alpha, Color.Black));
                }
            }

            topBrush = new TextureBrush(stamp, new Rectangle(radius, 0, 1, radius));
            bottomBrush = new TextureBrush(stamp, new Rectangle(radius, radius + 1, 1, radius));
            leftBrush = new TextureBrush(stamp, new Rectangle(0, radius, radius, 1));
            rightBrush = new TextureBrush(stamp, new Rectangle(radius + 1, radius, radius, 1));
        }

        /// <summary>
        /// Density at distance d outside the edge: 1 inside, about one half next to the edge, and
        /// falling to nearly 0 at radius, like the edge of a blurred rectangle.
        /// </summary>
        private float Falloff(int d)
        {
            if (d == 0)
            {
                return 1f;
            }
            float t = (d - 0.5f) / radius;
            return 0.5f * (1 - t) * (1 - t);
        }

        /// <summary>
        /// 矩形の周囲に影を描画する。矩形の内側も影の色で塗られる。
        /// </summary>
        internal void Render(Graphics g, Rectangle rect)
        {
            int r = radius;

            DrawPart(g, new Rectangle(rect.Left - r, rect.Top - r, r, r), 0, 0);
            DrawPart(g, new Rectangle(rect.Right, rect.Top - r, r, r), r + 1, 0);
            DrawPart(g, new Rectangle(rect.Left - r, rect.Bottom, r, r), 0, r + 1);
            DrawPart(g, new Rectangle(rect.Right, rect.Bottom, r, r), r + 1, r + 1);

            FillEdge(g, topBrush, new Rectangle(rect.Left, rect.Top - r, rect.Width, r));
            FillEdge(g, bottomBrush, new Rectangle(rect.Left, rect.Bottom, rect.Width, r));
            FillEdge(g, leftBrush, new Rectangle(rect.Left - r, rect.Top, r, rect.Height));
            FillEdge(g, rightBrush, new Rectangle(rect.Right, rect.Top, r, rect.Height));

            using (Brush brush = new SolidBrush(stamp.GetPixel(r, r)))
            {
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// rectの上辺から下へ、上にあるものが落とす影を描画する。
        /// </summary>
        /// <remarks>
        /// This is the bottom edge of Render's shadow for an object whose lower edge lies along
        /// rect.Top, kept inside rect so that a control can draw it in its own client area.
        /// </remarks>
        internal void RenderBottom(Graphics g, Rectangle rect)
        {
            FillEdge(g, bottomBrush, new Rectangle(rect.Left, rect.Top, rect.Width, Math.Min(radius, rect.Height)));
        }

        private void DrawPart(Graphics g, Rectangle dest, int srcX, int srcY)
        {
            g.DrawImage(stamp, dest, srcX, srcY, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }

        private void FillEdge(Graphics g, TextureBrush brush, Rectangle dest)
        {
            // The texture is tiled from the world origin, so it is moved to start at dest.
            brush.ResetTransform();
            brush.TranslateTransform(dest.X, dest.Y);
            g.FillRectangle(brush, dest);
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            topBrush.Dispose();
            bottomBrush.Dispose();
            leftBrush.Dispose();
            rightBrush.Dispose();
            stamp.Dispose();
        }
        #endregion
    }
}
