/*
 * Multiplies a source DIB's pixels into a destination DIB in place. The abstract base holds the
 * two DIBs fixed at construction and declares an opaque and a transparency-weighted Blend. The
 * 24-bit subclass clips the source area to the source bounds, the optional sub-rectangle and the
 * destination placed at srcPt. It then walks both byte arrays row by row in B, G, R order,
 * skipping each row's stride padding. Both overloads return false only when either DIB isn't 24
 * bits per pixel, and return true without touching anything when clipping leaves an empty area.
 */
using System;

using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Blend
{
	/// <summary>DIB Blend 合成を行います</summary>
	/// <remarks>
	/// DIBは幅が4の倍数のみ対応です。アンチエイリアシングの手法は次の２パターンあります。<br/>
	/// 【輝度の低いほうを基準とする方法】RGBの各成分ごとに異なる２色のうち輝度の低いほうを基準とる手法です。<br/>
	/// 【輝度の高いほうを基準とする方法】RGBの各成分ごとに異なる２色のうち輝度の高いほうを基準とる手法です。<br/>
	/// （２色が同じ場合には２手法に差はありません。）
	/// </remarks>
	public abstract class QDibBlender
	{
		/// <summary>コンストラクタ</summary>
		/// <param name="dstDib">合成先DIB</param>
		/// <param name="srcDib">合成元DIB</param>
		protected QDibBlender(QDib dstDib, QDib srcDib)
		{
			DstDib = dstDib;
			SrcDib = srcDib;
		}


		/// <summary>合成2処理</summary>
		/// <remarks>
		/// 合成を行います。<br/>
		/// 書き込み失敗時または指定条件でエラーのとき戻り値に false が返ります。
		/// </remarks>
		public abstract Boolean Blend(QPoint srcPt = default(QPoint), QRect? srcRect = null);

		/// <summary>半透明合成2処理</summary>
		/// <remarks>
		/// 半透明合成を行います。<br/>
		/// 書き込み失敗時または指定条件でエラーのとき戻り値に false が返ります。
		/// </remarks>
		public abstract Boolean Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = null);

		/// <summary>合成先DIB</summary>
		public QDib DstDib { get; private set; }

		/// <summary>合成元DIB</summary>
		public QDib SrcDib { get; private set; }
	}

	/// <summary>24ビットDIB Multiply Blend を行います</summary>
	public class QDib24MultiplyBlender : QDibBlender
	{
		/// <summary>コンストラクタ</summary>
		/// <remarks>合成先DIB、合成元DIBを登録します。</remarks>
		/// <param name="dstDib">合成先DIB</param>
		/// <param name="srcDib">合成元DIB</param>
		public QDib24MultiplyBlender(QDib dstDib, QDib srcDib)
			: base(dstDib, srcDib)
		{
		}

		/// <summary>合成２処理</summary>
		/// <param name="srcPt">転送元(count)の左上を示す座標。指定しない場合は左上原点になります。</param>
		/// <param name="srcRect">転送元の部分領域の矩形。指定しない場合は全ピクセルとなります。</param>
		/// <returns>成功すれば true 失敗時は false 返却</returns>
		public override bool Blend(QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if (SrcDib.BitCount != 24 || DstDib.BitCount != 24)
				return false;

			var rect = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null)
				rect &= (QRect)srcRect;

			// The destination rectangle is moved by -srcPt to put it into source coordinates,
			// because source pixel (x, y) lands at (x + srcPt.X, y + srcPt.Y); with srcPt (10, 5)
			// and a 100x50 destination, only source columns -10 to 89 and rows -5 to 44 survive.
			rect &= new QRect(-srcPt, DstDib.Size);
			if (rect.Empty)
				return true;

			// Maps the clipped source origin back to where it lands in the destination.
			var dstPt = new QPoint(rect.X + srcPt.X, rect.Y + srcPt.Y);

			int width = rect.Width;						// 横のサイズ
			// Three bytes per pixel, so this is the byte length of one processed row.
			int nMoveLastWidth = width * 3;
			int height = rect.Height;					// 縦のサイズ

			int nDstArrayPos = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int nSrcArrayPos = SrcDib.GetBitsOffset(rect.X, rect.Y);

			// The bytes left in each row after the processed pixels are added once per row to
			// reach the same column on the next row; with width 10 and Stride 32 the row uses 30
			// bytes and the margin is 2.
			int dstMergin = DstDib.Stride - nMoveLastWidth;
			int srcMergin = SrcDib.Stride - nMoveLastWidth;

			int x, y;
			byte[] dstBits = DstDib.Bits;
			byte[] srcBits = SrcDib.Bits;

			// Multiply 演算を行います

			for (y = height; y != 0; y--)
			{
				for (x = width; x != 0; x--)
				{
					byte dstB = dstBits[nDstArrayPos + 0];
					byte dstG = dstBits[nDstArrayPos + 1];
					byte dstR = dstBits[nDstArrayPos + 2];

					byte srcB = srcBits[nSrcArrayPos + 0];
					byte srcG = srcBits[nSrcArrayPos + 1];
					byte srcR = srcBits[nSrcArrayPos + 2];

					// ((d + 1) * (s + 1) - 1) >> 8 approximates d * s / 255 using integers: 255
					// with 255 gives 255, 0 with anything gives 0, and 128 with 128 gives 16640 >>
					// 8 = 65.
					dstBits[nDstArrayPos + 0] = (byte)((((dstB + 1) * (srcB + 1)) - 1) >> 8);
					dstBits[nDstArrayPos + 1] = (byte)((((dstG + 1) * (srcG + 1)) - 1) >> 8);
					dstBits[nDstArrayPos + 2] = (byte)((((dstR + 1) * (srcR + 1)) - 1) >> 8);

					nDstArrayPos += 3;
					nSrcArrayPos += 3;
				}
				nDstArrayPos += dstMergin;
				nSrcArrayPos += srcMergin;
			}

			return true;
		}

		/// <summary>合成２処理</summary>
		/// <param name="transparentRate">加算する値</param>
		/// <param name="srcPt">転送元(count)の左上を示す座標。指定しない場合は左上原点になります。</param>
		/// <param name="srcRect">転送元の部分領域の矩形。指定しない場合は全ピクセルとなります。</param>
		/// <returns>成功すれば true 失敗時は false 返却</returns>
		public override bool Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if (SrcDib.BitCount != 24 || DstDib.BitCount != 24)
				return false;

			// transparentRate is in thousandths: 0 gives rate 256, 500 gives 128, and 1000 gives
			// 0; values below 0 act as opaque and values above 1000 as fully transparent.
			int rate = (1000 - transparentRate) * 256 / 1000;
			if (rate >= 255)
				return Blend(srcPt, srcRect);
			else if (rate <= 0)
				return true;

			var rect = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null)
				rect &= (QRect)srcRect;

			rect &= new QRect(-srcPt, DstDib.Size);
			if (rect.Empty)
				return true;

			var dstPt = new QPoint(rect.X + srcPt.X, rect.Y + srcPt.Y);

			int width = rect.Width;						// 横のサイズ
			int nMoveLastWidth = width * 3;
			int height = rect.Height;					// 縦のサイズ

			int nDstArrayPos = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int nSrcArrayPos = SrcDib.GetBitsOffset(rect.X, rect.Y);

			int dstMergin = DstDib.Stride - nMoveLastWidth;
			int srcMergin = SrcDib.Stride - nMoveLastWidth;

			// The source factor s * rate + nCalcRate runs from 65536 - 255 * rate at s = 0 up to
			// exactly 65536 at s = 255, so a white source leaves the destination unchanged. With
			// rate 128 and a black source, a destination of 255 becomes (256 * 32896 - 256) >> 16
			// = 128. The largest product, 256 * 65536, still fits in an int.
			int nCalcRate = 65536 - 255 * rate;

			int x, y;
			byte[] dstBits = DstDib.Bits;
			byte[] srcBits = SrcDib.Bits;

			// Multiply 演算を行います

			for (y = height; y != 0; y--)
			{
				for (x = width; x != 0; x--)
				{
					byte dstB = dstBits[nDstArrayPos + 0];
					byte dstG = dstBits[nDstArrayPos + 1];
					byte dstR = dstBits[nDstArrayPos + 2];

					byte srcB = srcBits[nSrcArrayPos + 0];
					byte srcG = srcBits[nSrcArrayPos + 1];
					byte srcR = srcBits[nSrcArrayPos + 2];

					dstBits[nDstArrayPos + 0] = (byte)((((dstB + 1) * (srcB * rate + nCalcRate)) - 256) >> 16);
					dstBits[nDstArrayPos + 1] = (byte)((((dstG + 1) * (srcG * rate + nCalcRate)) - 256) >> 16);
					dstBits[nDstArrayPos + 2] = (byte)((((dstR + 1) * (srcR * rate + nCalcRate)) - 256) >> 16);

					nDstArrayPos += 3;
					nSrcArrayPos += 3;
				}
				nDstArrayPos += dstMergin;
				nSrcArrayPos += srcMergin;
			}

			return true;
		}
	}
}
