/*
 * Replaces each pixel's red, green and blue with one weighted luminance value, in place, through
 * the base class's per-pixel ParallelColor helper. Alpha is untouched, and returning null tells
 * the caller that no new bitmap was made.
 */
using System.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// 白黒にするクラスです。R, G, B を、その明るさ (RScale, GScale, BScale の重み) にそろえます。
    /// </summary>
    internal class GrayscaleImageEffector : ImageEffector
    {
        internal GrayscaleImageEffector()
        {
        }

        internal GrayscaleImageEffector(GrayscaleImageEffector other)
            : base(other)
        {
        }

        internal override bool IsEffective
        {
            get { return this.Enabled; }
        }

        internal GrayscaleImageEffector Clone()
        {
            return new GrayscaleImageEffector(this);
        }

        internal override int GetProgressLength(Bitmap bmp)
        {
            return this.IsEffective ? bmp.Height : 0;
        }

        protected override unsafe Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (this.IsEffective)
            {
                ParallelColor(bmp, progress, delegate(Argb* pixel)
                {
                    // Adding 0.5 before the int cast rounds to the nearest level instead of
                    // truncating; for example, 127.6 becomes 128.
                    byte y = ClipByte((int)(pixel->R * RScale + pixel->G * GScale + pixel->B * BScale + 0.5f));
                    pixel->R = pixel->G = pixel->B = y;
                });
            }
            return null;
        }
    }
}
