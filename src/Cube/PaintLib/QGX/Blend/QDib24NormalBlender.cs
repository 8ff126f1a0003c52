/*
 * Mixes a 24-bit source image into a 24-bit destination at an offset, byte by byte, using a 0-256
 * weight derived from the transparency rate. The source area is cut to the optional source
 * rectangle and to the part that lands inside the destination. Rows are then walked by each
 * image's stride, so row padding is skipped.
 */
using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Blend
{
	/// <summary>
	/// 24ビットDIBの通常合成 (上書き) を行います。
	/// </summary>
	internal class QDib24NormalBlender : QDibBlender
	{
		public QDib24NormalBlender(QDib dstDib, QDib srcDib)
			: base(dstDib, srcDib)
		{
		}

		public override bool Blend(QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			return Blend(0, srcPt, srcRect);
		}

		/// <summary>
		/// transparentRate は 0 (不透明) ～ 1000 (透明)。256分率の割合で転送元と転送先を混ぜます。
		/// </summary>
		public override bool Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if (SrcDib.BitCount != 24 || DstDib.BitCount != 24)
				return false;

			// Rate 0 gives 256, so the result equals the source because (s*256+128)>>8 = s. Rate
			// 500 gives 128, and rate 1000 or more gives 0 or less, which leaves the destination
			// unchanged.
			int chgrate = (1000 - transparentRate) * 256 / 1000;
			if (chgrate <= 0)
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
					dpd[dofs + i] = (byte)((spd[sofs + i] * chgrate + dpd[dofs + i] * (256 - chgrate) + 128) >> 8);
				}
				dofs += DstDib.Stride;
				sofs += SrcDib.Stride;
			}
			return true;
		}
	}
}
