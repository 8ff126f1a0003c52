/*
 * Turns each pixel in place into a warm tone. The weighted luminance is computed as in the
 * grayscale effect, then red is raised, green slightly raised and blue lowered. Alpha is left as
 * is, and null signals the in-place change.
 */
using System.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    /// <summary>
    /// セピア色にするクラスです。明るさをそろえてから、赤を強く、青を弱くして古い写真の色にします。
    /// </summary>
    internal class SepiaImageEffector : ImageEffector
    {
        internal SepiaImageEffector()
        {
        }

        internal SepiaImageEffector(SepiaImageEffector other)
            : base(other)
        {
        }

        internal override bool IsEffective
        {
            get { return this.Enabled; }
        }

        internal SepiaImageEffector Clone()
        {
            return new SepiaImageEffector(this);
        }

        internal override int GetProgressLength(Bitmap bmp)
        {
            return this.IsEffective ? bmp.Height : 0;
        }

        protected override unsafe Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (this.IsEffective)
            {
                // For example, a gray level of 128 becomes (160, 136, 104).
                ParallelColor(bmp, progress, delegate(Argb* pixel)
                {
                    int y = (int)(pixel->R * RScale + pixel->G * GScale + pixel->B * BScale + 0.5f);
                    // The shifted values can leave 0..255 near white or black, so each one goes
                    // through ClipByte; for example, y = 240 gives 272 for red.
                    pixel->R = ClipByte(y + 32);
                    pixel->G = ClipByte(y + 8);
                    pixel->B = ClipByte(y - 24);
                });
            }
            return null;
        }
    }
}
