/*
 * Hard-light blending of one 24-bit bitmap onto another, written in place into the destination's
 * byte array. Both overloads first clip the requested source rectangle to the source bounds and to
 * the destination area. They then walk the clipped region row by row at three bytes per pixel and
 * skip the stride padding between rows. Source channels at 128 or above screen the destination,
 * and lower ones multiply it. The second overload scales the source's effect by an opacity derived
 * from a transparency value in thousandths, and hands off to the first overload when opacity is
 * effectively full.
 */
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Dimension;

namespace TelbeRo.Cube.PaintLib.QGX.Blend
{
    public class QDib24HardLightBlender : QDibBlender
    {
        public QDib24HardLightBlender(QDib dstDib, QDib srcDib)
            : base(dstDib, srcDib)
        {
        }

        /// <summary>
        /// Returns false only when either bitmap is not 24-bit, and true otherwise, including when
        /// clipping leaves nothing to draw.
        /// </summary>
        public override bool Blend(QPoint srcPt = default(QPoint), QRect? srcRect = default(QRect?))
        {
            // 諸条件を評価し、不適格なら処理を中断する
            {
                if (this.SrcDib.BitCount != 24 || this.DstDib.BitCount != 24)
                {
                    return false;
                }

                QRect rect = new QRect(0, 0, this.SrcDib.Width, this.SrcDib.Height);
                if (srcRect != null)
                {
                    rect &= srcRect.Value;
                }

                // The destination bounds are shifted by -srcPt into source coordinates, so the
                // intersection keeps only source pixels that land inside the destination, e.g.
                // srcPt (-10, 0) drops the first 10 source columns.
                rect &= new QRect(-srcPt, this.DstDib.Size);
                if (rect.Empty)
                {
                    return true;
                }

                srcRect = rect;
            }

            QPoint dstPt = new QPoint(
                srcRect.Value.X + srcPt.X,
                srcRect.Value.Y + srcPt.Y
                );

            // 転送に関わる情報を取得する
            int width = srcRect.Value.Width;
            int lineWidth = width * 3;
            int height = srcRect.Value.Height;
            int dstOffset = this.DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
            int srcOffset = this.SrcDib.GetBitsOffset(srcRect.Value.X, srcRect.Value.Y);
            // Bytes to skip after one row's pixels to reach the start of the next row.
            int dstInc = this.DstDib.Stride - lineWidth;
            int srcInc = this.SrcDib.Stride - lineWidth;
            int cx, cy;
            byte[] dstBits = this.DstDib.Bits;
            byte[] srcBits = this.SrcDib.Bits;

            for (cy = height; cy != 0; cy--)
            {
                for (cx = width; cx != 0; cx--)
                {
                    byte dstColorB = dstBits[dstOffset];
                    byte dstColorG = dstBits[dstOffset + 1];
                    byte dstColorR = dstBits[dstOffset + 2];
                    byte srcColorB = srcBits[srcOffset];
                    byte srcColorG = srcBits[srcOffset + 1];
                    byte srcColorR = srcBits[srcOffset + 2];

                    // Per channel: a source of 128 or above screens, e.g. dst 100, src 200 gives
                    // (32768 - 156*56) >> 7 = 187; a lower source multiplies, e.g. dst 100, src 64
                    // gives (101*65 - 1) >> 7 = 51. The >> 7 divides by 128, so the source acts at
                    // twice its value.
                    dstBits[dstOffset] = srcColorB >= 128 ? (byte)((0x100 * 0x80 - (0x100 - dstColorB) * (0x100 - srcColorB)) >> 7) : (byte)(((dstColorB + 1) * (srcColorB + 1) - 1) >> 7);
                    dstBits[dstOffset + 1] = srcColorG >= 128 ? (byte)((0x100 * 0x80 - (0x100 - dstColorG) * (0x100 - srcColorG)) >> 7) : (byte)(((dstColorG + 1) * (srcColorG + 1) - 1) >> 7);
                    dstBits[dstOffset + 2] = srcColorR >= 128 ? (byte)((0x100 * 0x80 - (0x100 - dstColorR) * (0x100 - srcColorR)) >> 7) : (byte)(((dstColorR + 1) * (srcColorR + 1) - 1) >> 7);

                    dstOffset += 3;
                    srcOffset += 3;
                }

                dstOffset += dstInc;
                srcOffset += srcInc;
            }

            return true;
        }

        public override bool Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = default(QRect?))
        {
            // 諸条件を評価し、不適格なら処理を中断する
            {
                if (this.SrcDib.BitCount != 24 || this.DstDib.BitCount != 24)
                {
                    return false;
                }

                // Opacity on a 0..256 scale, e.g. transparentRate 500 gives 128; transparentRate 0
                // (256) and any value giving 255 blend at full strength, and 1000 or more gives 0
                // and leaves the destination unchanged.
                int rate = (1000 - transparentRate) * 0x100 / 1000;
                if (rate >= 0xff)
                {
                    return this.Blend(srcPt, srcRect);
                }
                else if (rate <= 0)
                {
                    return true;
                }

                QRect rect = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
                if (srcRect != null)
                {
                    rect &= srcRect.Value;
                }

                rect &= new QRect(-srcPt, DstDib.Size);
                if (rect.Empty)
                {
                    return true;
                }

                srcRect = rect;
            }

            // Same opacity as the one checked above.
            int rateValue = (1000 - transparentRate) * 0x100 / 1000;

            QPoint dstPt = new QPoint(
                srcRect.Value.X + srcPt.X,
                srcRect.Value.Y + srcPt.Y
                );

            // 転送に関わる情報を取得する
            int width = srcRect.Value.Width;
            int lineWidth = width * 3;
            int height = srcRect.Value.Height;
            int dstOffset = this.DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
            int srcOffset = this.SrcDib.GetBitsOffset(srcRect.Value.X, srcRect.Value.Y);
            int dstInc = this.DstDib.Stride - lineWidth;
            int srcInc = this.SrcDib.Stride - lineWidth;
            int cx, cy;
            byte[] dstBits = this.DstDib.Bits;
            byte[] srcBits = this.SrcDib.Bits;

            for (cy = height; cy != 0; cy--)
            {
                for (cx = width; cx != 0; cx--)
                {
                    byte dstColorB = dstBits[dstOffset];
                    byte dstColorG = dstBits[dstOffset + 1];
                    byte dstColorR = dstBits[dstOffset + 2];
                    byte srcColorB = srcBits[srcOffset];
                    byte srcColorG = srcBits[srcOffset + 1];
                    byte srcColorR = srcBits[srcOffset + 2];

                    // Opacity scales the source's distance from 128, so a smaller rate pulls the
                    // result toward the unchanged destination. With rate 128: dst 100, src 64
                    // gives 100*(-8192 + 32768) >> 15 = 75; dst 100, src 200 gives (8388608 -
                    // 156*(32768 - 9216)) >> 15 = 143.
                    dstBits[dstOffset] = srcColorB >= 128 ? (byte)((0x100 * 0x100 * 0x80 - (0x100 - dstColorB) * (0x100 * 0x80 - (srcColorB - 128) * rateValue)) >> 15) : (byte)((dstColorB * ((srcColorB - 128) * rateValue + 0x100 * 0x80)) >> 15);
                    dstBits[dstOffset + 1] = srcColorG >= 128 ? (byte)((0x100 * 0x100 * 0x80 - (0x100 - dstColorG) * (0x100 * 0x80 - (srcColorG - 128) * rateValue)) >> 15) : (byte)((dstColorG * ((srcColorG - 128) * rateValue + 0x100 * 0x80)) >> 15);
                    dstBits[dstOffset + 2] = srcColorR >= 128 ? (byte)((0x100 * 0x100 * 0x80 - (0x100 - dstColorR) * (0x100 * 0x80 - (srcColorR - 128) * rateValue)) >> 15) : (byte)((dstColorR * ((srcColorR - 128) * rateValue + 0x100 * 0x80)) >> 15);

                    dstOffset += 3;
                    srcOffset += 3;
                }

                dstOffset += dstInc;
                srcOffset += srcInc;
            }

            return true;
        }
    }
}
