/*
 * Copies 8-bit pixels from a source image into a destination image; both must be 8 bits per pixel,
 * or the method returns false. The first Blend copies a clipped area at an offset. The second
 * gives a transparency effect with an ordered dither: each pixel is copied only where the dither
 * value reaches the rate.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Blend {
	public class QDib8NormalBlender : QDibBlender {
		public QDib8NormalBlender(QDib dstDib, QDib srcDib) : base(dstDib, srcDib) { }

		public override bool Blend(QPoint srcPt = new QPoint(), QRect? srcRect = null) {
			if (SrcDib.BitCount != 8 || DstDib.BitCount != 8)
				return false;

			// Clips in source coordinates. The full source is intersected with the optional
			// srcRect and then with the destination bounds shifted by -srcPt. With srcPt (-5,0)
			// and a 10-wide source, x runs 5..10, and dstPt.X becomes 0.
			QRect rect = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null) {
				rect &= (QRect)srcRect;
			}
			rect &= new QRect(-srcPt, DstDib.Size);
			if (rect.Empty)
				return true;

			QPoint dstPt = new QPoint(rect.X + srcPt.X, rect.Y + srcPt.Y);
			// When sizes match and nothing is offset or clipped, the whole buffer is copied in one
			// call.
			if (DstDib.Width == SrcDib.Width && DstDib.Height == SrcDib.Height && dstPt.X == 0 && dstPt.Y == 0 && rect.X == 0 && rect.X == 0 && rect.Width == SrcDib.Width && rect.Height == SrcDib.Height) {
				SrcDib.Bits.CopyTo(DstDib.Bits, 0);
				return true;
			}

			int width = rect.Width;
			int height = rect.Height;
			int dOffset = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int sOffset = SrcDib.GetBitsOffset(rect.X, rect.Y);
			// After copying width bytes, these offsets skip the rest of each row's stride.
			int dLineOffset = DstDib.Stride - width;
			int sLineOffset = SrcDib.Stride - width;

			byte[] dBits = DstDib.Bits;
			byte[] sBits = SrcDib.Bits;

			for (int y = height; y > 0; y--) {
				for (int x = width; x > 0; x--) {
					dBits[dOffset++] = sBits[sOffset++];
				}
				dOffset += dLineOffset;
				sOffset += sLineOffset;
			}

			return true;
		}

		public override bool Blend(int transparentRate, QPoint srcPt = new QPoint(), QRect? srcRect = null) {
			if (SrcDib.BitCount != 8 || DstDib.BitCount != 8)
				return false;

			// Maps a rate on a 0..1000 scale to 0..16; for example, 500 gives 8. Zero or below is
			// a plain copy, and 16 or above copies nothing.
			int rate = transparentRate * 16 / 1000;
			if (rate <= 0) {
				return Blend(srcPt, srcRect);
			}
			if (rate >= 16) {
				return true;
			}

			QRect rect = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null) {
				rect &= (QRect)srcRect;
			}
			rect &= new QRect(-srcPt, DstDib.Size);
			if (rect.Empty)
				return true;

			QPoint dstPt = new QPoint(rect.X + srcPt.X, rect.Y + srcPt.Y);
			int width = rect.Width;
			int height = rect.Height;
			int dOffset = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int sOffset = SrcDib.GetBitsOffset(rect.X, rect.Y);
			int dLineOffset = DstDib.Stride - width;
			int sLineOffset = SrcDib.Stride - width;

			byte[] dBits = DstDib.Bits;
			byte[] sBits = SrcDib.Bits;

			// The dither pattern is seeded from destination coordinates. Each row's dither starts
			// from dithere, which steps down one row after every row.
			QDitherOperator dithere = new QDitherOperator(dstPt.X, dstPt.Y);
			for (int y = height; y > 0; y--) {
				QDitherOperator dither = dithere;
				for (int x = width; x > 0; x--) {
					if (dither.DitherValue >= rate) {
						dBits[dOffset] = sBits[sOffset];
					}
					dOffset++;
					sOffset++;

					dither.MoveX(1);
				}
				dOffset += dLineOffset;
				sOffset += sLineOffset;

				dithere.MoveY(1);
			}

			return true;
		}
	}
}
