/*
 * Brightens a bitmap in place toward white around a light point, adding a faint ring. The work is
 * handed to the base class's Parallel helper, which calls the delegate with target rectangles.
 * Each row of a rectangle reports one progress step. Alpha is left alone, and returning null marks
 * the change as in place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// フレアを付けるクラスです。左上の光源から差し込む光と、そのまわりの光の輪を明るく重ねます。
    /// </summary>
    internal class FlareImageEffector : ImageEffector
    {
        internal FlareImageEffector()
        {
        }

        internal FlareImageEffector(FlareImageEffector other)
            : base(other)
        {
        }

        internal override bool IsEffective
        {
            get { return this.Enabled; }
        }

        internal FlareImageEffector Clone()
        {
            return new FlareImageEffector(this);
        }

        internal override int GetProgressLength(Bitmap bmp)
        {
            return this.IsEffective ? bmp.Height : 0;
        }

        protected override unsafe Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (this.IsEffective)
            {
                // The light sits at a fifth of the width and height; its glow reaches 0.8 of the longer side.
                float cx = bmp.Width * 0.2f, cy = bmp.Height * 0.2f, radius = Math.Max(bmp.Width, bmp.Height) * 0.8f;
                Parallel(bmp, progress, delegate(BitmapData data, IImageEffectProgress sync, int xTarget, int yTarget, int widthTarget, int heightTarget)
                {
                    for (int y = yTarget; y < yTarget + heightTarget; y++)
                    {
                        Argb* pixel = (Argb*)((byte*)data.Scan0 + y * data.Stride) + xTarget;
                        for (int x = xTarget; x < xTarget + widthTarget; x++, pixel++)
                        {
                            // d is the distance to the light divided by radius; the main glow ends
                            // at d = 1.
                            double d = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) / radius;
                            // 光の強さ (0..1): 光源の近くほど強く、d = 0.6 のところに薄い輪
                            double k = Math.Min(1, (d < 1 ? (1 - d) * (1 - d) : 0) + 0.3 * Math.Max(0, 1 - Math.Abs(d - 0.6) * 25));
                            pixel->R = (byte)(pixel->R + (255 - pixel->R) * k);
                            pixel->G = (byte)(pixel->G + (255 - pixel->G) * k);
                            // Blue is lifted by only 0.9 of k, tinting the light warm.
                            pixel->B = (byte)(pixel->B + (255 - pixel->B) * k * 0.9);
                        }
                        sync.IncProgressPos();
                    }
                });
            }
            return null;
        }
    }
}
