/*
 * Applies a vertical effect whose reach grows down the image, then a fixed contrast pass. Each row
 * is rebuilt from an unmodified copy of the bitmap by adding in the pixels a set distance above
 * and below it. That distance stays at 1 in the top fifth, reaches its maximum in the bottom fifth
 * and rises linearly in between. The row pass and the contrast pass report to the same progress
 * object, and GetProgressLength adds their lengths so that the total covers both.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using TelbeRo.Cube.Common.Drawing.ImageEffects;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    internal class MiniatureImageEffector : ImageEffector
    {
        #region ïœêî[FIELD]

        /// <summary>
        /// Ç∆ÇËÇ†Ç¶Ç∏ÅAââî‰ÉtÉBÉãÉ^
        /// </summary>
        private ContrastImageEffector contrast = new ContrastImageEffector { Offset = 70, Enabled = true };

        #endregion

        #region ÉRÉìÉXÉgÉâÉNÉ^[CONSTRUCTOR]

        /// <summary>
        /// èâä˙âªÇ∑ÇÈ.
        /// </summary>
        internal MiniatureImageEffector()
        {
        }

        /// <summary>
        /// ÉRÉsÅ[Ç∑ÇÈ.
        /// </summary>
        internal MiniatureImageEffector(MiniatureImageEffector other)
            : base(other)
        {
        }

        #endregion

        #region ÉvÉçÉpÉeÉB[PROPERTY]

        /// <summary>
        /// Is the effect valid.
        /// </summary>
        internal override bool IsEffective
        {
            // There is no strength setting, so Enabled alone decides whether the effect runs.
            get { return this.Enabled; }
        }

        #endregion

        #region é¿çsé¿ëï[EXECUTE IMPLEMENT]

        /// <summary>
        /// Clones this instance.
        /// </summary>
        internal MiniatureImageEffector Clone()
        {
            return new MiniatureImageEffector(this);
        }

        /// <summary>
        /// Gets the length of the progress.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        internal override int GetProgressLength(Bitmap bmp)
        {
            // Row count for the row pass plus what the contrast effector reports for the same
            // bitmap, since ExecuteImplement runs both against one progress object.
            if (this.IsEffective)
                return bmp.Height + contrast.GetProgressLength(bmp);
            else
                return 0;
        }

        /// <summary>
        /// Maps the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="oldMin">The old min.</param>
        /// <param name="oldMax">The old max.</param>
        /// <param name="newMin">The new min.</param>
        /// <param name="newMax">The new max.</param>
        private static int MapValue(int value, int oldMin, int oldMax, int newMin, int newMax)
        {
            // Maps value linearly from oldMin..oldMax onto newMin..newMax and truncates toward
            // zero. Example: oldMin 60, oldMax 240, newMin 1, newMax 10 and value 150 give norm
            // 0.5, then 0.5 * 9 + 1 = 5.5, returned as 5. An empty old range gives norm 0 and so
            // newMin; an empty new range returns the input unchanged.
            double norm = 0;
            if (oldMin != oldMax)
                norm = (double)(value - oldMin) / (oldMax - oldMin);
            if (newMin != newMax)
                value = (int)(norm * (newMax - newMin) + newMin);
            return value;
        }

        /// <summary>
        /// Executes the implement.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <param name="progress">The progress.</param>
        protected override unsafe Bitmap ExecuteImplement(Bitmap bmp, IImageEffectProgress progress)
        {
            if (this.IsEffective) {
                int minBlur = 1;
                // The maximum reach is a thirtieth of the height, at least 2 and at most 60.
                // Example: height 300 gives 10 and partHeight 60; height 3000 gives 100, which is
                // capped to 60.
                int maxBlur = Math.Min(Math.Max(bmp.Height / 30, minBlur + 1), 60);
                int partHeight = bmp.Height / 5;
                int bmpWidth = bmp.Width, bmpHeight = bmp.Height;

                using (Bitmap clone = new Bitmap(bmp)) {
                    BitmapData cloneData = clone.LockBits(new Rectangle(0, 0, clone.Width, clone.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    // The neighbours are read from the clone and the result is written into bmp, so no row reads a
                    // pixel that another row has already changed.
                    BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmpWidth, bmpHeight), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    ImageEffector.Parallel(bmp, progress, delegate (int y)
                    {
                        int blurLevel;

                        // Rows in the top fifth use reach 1, rows in the bottom fifth use maxBlur,
                        // and rows in between are interpolated; with height 300, row 150 gets
                        // reach 5.
                        if (y < partHeight)
                            blurLevel = minBlur;
                        else if (y >= bmpHeight - partHeight)
                            blurLevel = maxBlur;
                        else
                            blurLevel = MapValue(y, partHeight, bmpHeight - partHeight, minBlur, maxBlur);

                        byte* pixel0 = (byte*)bmpData.Scan0 + y * bmpData.Stride;
                        // The 4-byte step per pixel relies on both bitmaps being locked as 32 bits
                        // per pixel.
                        for (int x = 0; x < bmpWidth; x++, pixel0 += 4)
                        {
                            {
                                int upY = y - blurLevel;
                                int downY = y + blurLevel;
                                // Neighbour rows are clamped to the image, so rows near the top
                                // and bottom reuse the first or last row.
                                if (upY < 0)
                                    upY = 0;
                                if (downY >= bmpHeight)
                                    downY = bmpHeight - 1;

                                byte* pixel = (byte*)cloneData.Scan0 + upY * cloneData.Stride + x * 4;
                                Argb upper = *(Argb*)pixel;
                                pixel = (byte*)cloneData.Scan0 + downY * cloneData.Stride + x * 4;
                                Argb lower = *(Argb*)pixel;
                                Argb* pixel2 = (Argb*)pixel0;

                                // Halving the shift into r and then doubling it gives about pixel
                                // + upper + lower - 128, and integer division drops one from odd
                                // sums. Example: a pixel of 100 with both neighbours at 100 gives
                                // (200 - 128) / 2 = 36, so r = 136 and the value passed to
                                // ClipByte is 100 + 36 * 2 = 172.
                                int r = (*pixel2).R + (upper.R + lower.R - 128) / 2;
                                int g = (*pixel2).G + (upper.G + lower.G - 128) / 2;
                                int b = (*pixel2).B + (upper.B + lower.B - 128) / 2;

                                (*pixel2).R = ClipByte((*pixel2).R + (r - (*pixel2).R) * 2);
                                (*pixel2).G = ClipByte((*pixel2).G + (g - (*pixel2).G) * 2);
                                (*pixel2).B = ClipByte((*pixel2).B + (b - (*pixel2).B) * 2);
                            }
                        }
                    });
                    // Both bitmaps are unlocked after the row pass returns and before the contrast
                    // pass uses bmp; the clone is disposed by the using block.
                    bmp.UnlockBits(bmpData);
                    clone.UnlockBits(cloneData);
                }

                // Contrast runs on the bitmap the row pass has already changed and reports into
                // the same progress object.
                contrast.Execute(bmp, progress);
            }
            return null;
        }

        #endregion
    }
}
