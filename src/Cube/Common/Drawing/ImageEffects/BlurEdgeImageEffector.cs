/*
 * Fades a bitmap's alpha near its transparent border, in place. Every pixel is copied into an
 * array, and the alpha channel is box-blurred with separable running sums of radius r. The blurred
 * mean is then mapped to an alpha that can only lower each pixel's own alpha. Each finished row is
 * written back with one progress step. Returning null tells the caller the bitmap was changed in
 * place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// 縁をぼかすクラスです。縁から内側へ短い辺の 1/12 の幅で、不透明度を 0 から元の値まで滑らかに上げます。
    /// 不透明度をぼかして求めるので、切り抜いた形の縁にも沿います。
    /// </summary>
    internal class BlurEdgeImageEffector : ImageEffector
    {
        internal BlurEdgeImageEffector()
        {
        }

        internal BlurEdgeImageEffector(BlurEdgeImageEffector other)
            : base(other)
        {
        }

        internal override bool IsEffective
        {
            get { return this.Enabled; }
        }

        internal BlurEdgeImageEffector Clone()
        {
            return new BlurEdgeImageEffector(this);
        }

        internal override int GetProgressLength(Bitmap bmp)
        {
            return this.IsEffective ? bmp.Height : 0;
        }

        protected override Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (!this.IsEffective)
                return null;
            // The radius is a twelfth of the shorter side and at least 1; for example, 120×240
            // gives r = 10.
            int w = bmp.Width, h = bmp.Height, r = Math.Max(1, Math.Min(w, h) / 12);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var pixels = new int[w * h];
            for (int y = 0; y < h; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * w, w);

            // The alpha is summed over a (2r+1) square, outside the bitmap counting as transparent: first along the
            // rows, then along the columns, each as a running sum.
            var rows = new int[w * h];
            for (int y = 0; y < h; y++)
            {
                int sum = 0;
                // x runs r past both ends so the window slides fully in and out of the row;
                // afterwards rows holds each pixel's alpha summed over columns x−r..x+r that lie
                // inside the bitmap.
                for (int x = -r; x < w + r; x++)
                {
                    if (x + r < w) sum += (int)((uint)pixels[y * w + x + r] >> 24);
                    if (x - r - 1 >= 0) sum -= (int)((uint)pixels[y * w + x - r - 1] >> 24);
                    if (x >= 0 && x < w) rows[y * w + x] = sum;
                }
            }
            float area = (2 * r + 1) * (2 * r + 1);
            var sums = new int[w];
            for (int y = -r; y < h + r; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    if (y + r < h) sums[x] += rows[(y + r) * w + x];
                    if (y - r - 1 >= 0) sums[x] -= rows[(y - r - 1) * w + x];
                }
                if (y < 0 || y >= h)
                    continue;
                for (int x = 0; x < w; x++)
                {
                    // The mean is half on a straight edge and full from r inside it, so 2 × mean − 255 fades from 0 to 255.
                    int alpha = (int)(2 * sums[x] / area) - 255;
                    int i = y * w + x;
                    // The blur reads from rows, which were filled before any write, so lowering
                    // pixels here does not affect their neighbors; negative values near corners
                    // become 0.
                    if (alpha < (int)((uint)pixels[i] >> 24))
                        pixels[i] = (pixels[i] & 0xffffff) | (Math.Max(alpha, 0) << 24);
                }
                Marshal.Copy(pixels, y * w, data.Scan0 + y * data.Stride, w);
                progress.IncProgressPos();
            }
            bmp.UnlockBits(data);
            return null;
        }
    }
}
