/*
 * Applies screen blending from a 24-bit source onto a 24-bit destination, with the same clipping
 * and row walk as the normal blender. Transparency scales each source byte toward 0, which screen
 * blending leaves unchanged, so a fully transparent layer is skipped.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Blend
{
	/// <summary>
	/// 24ビットDIBのスクリーン合成を行います。
	/// </summary>
	internal class QDib24ScreenBlender : QDibBlender
	{
		public QDib24ScreenBlender(QDib dstDib, QDib srcDib)
			: base(dstDib, srcDib)
		{
		}

		public override bool Blend(QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			return Blend(0, srcPt, srcRect);
		}

		/// <summary>
		/// transparentRate は 0 (不透明) ～ 1000 (透明)。転送元をその割合だけ黒 (スクリーンで変化しない色) へ寄せます。
		/// </summary>
		public override bool Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if (SrcDib.BitCount != 24 || DstDib.BitCount != 24)
				return false;

			int rate = (1000 - transparentRate) * 256 / 1000;
			if (rate <= 0)
				return true;

			QRect rc = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null)
				rc &= srcRect.Value;
			rc &= new QRect(-srcPt, DstDib.Size);	// クリップ
			if (rc.Empty)
				return true;

			int wtes = rc.Width * 3;
			int dofs = DstDib.GetBitsOffset(rc.X + srcPt.X, rc.Y + srcPt.Y);
			int sofs = SrcDib.GetBitsOffset(rc.X, rc.Y);
			byte[] dpd = DstDib.Bits;
			byte[] spd = SrcDib.Bits;
			for (int y = rc.Height; y != 0; --y) {
				for (int i = 0; i < wtes; i++) {
					// For example, rate 128 turns a source byte of 200 into (200*128+128)>>8 =
					// 100.
					int s = (spd[sofs + i] * rate + 128) >> 8;
					// Screen is 255 - (255-d)(255-s)/255. With s = 0 the destination d is kept, s
					// = 255 gives 255, and d = 100 with s = 100 gives 255 - 155*155/255 = 161.
					dpd[dofs + i] = (byte)(255 - (255 - dpd[dofs + i]) * (255 - s) / 255);
				}
				dofs += DstDib.Stride;
				sofs += SrcDib.Stride;
			}
			return true;
		}
	}
}
