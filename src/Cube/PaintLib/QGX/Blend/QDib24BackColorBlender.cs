using TelbeRo.Cube.PaintLib.QGX.Dimension;
using TelbeRo.Cube.PaintLib.QGX.Image;

namespace TelbeRo.Cube.PaintLib.QGX.Blend
{
	/// <summary>
	/// 背景色抜き合成を実行するデジタルイメージクラスです。
	/// </summary>
	public class QDib24BackColorBlender : QDibBlender
	{
		/// <summary>
		/// 透過色を取得します。
		/// </summary>
		public uint BackColor { get; private set; }

		/// <summary>
		/// 指定した転送先・転送元デジタルイメージと透過色で動作する背景色抜き合成オブジェクトを生成し初期化します。
		/// </summary>
		/// <param name="dstDib">転送先となるデジタルイメージを指定します。</param>
		/// <param name="srcDib">転送元となるデジタルイメージを指定します。</param>
		/// <param name="backColor">透過色を指定します。0x00RRGGBBの形式で指定します。</param>
		public QDib24BackColorBlender(QDib dstDib, QDib srcDib, uint backColor)
			: base(dstDib, srcDib)
		{
			this.BackColor = backColor;
		}

		/// <summary>
		/// 指定した位置・矩形で背景色抜き合成を実行します。
		/// </summary>
		/// <param name="srcPt">コピー開始位置を指定します。</param>
		/// <param name="srcRect">転送元矩形を指定します。nullの場合はデジタルイメージ全体を対象とします。省略時は null。</param>
		public override bool Blend(QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if ((SrcDib.BitCount != 24) || (DstDib.BitCount != 24))
				return false;

			QRect rc = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null)
				rc &= srcRect.Value;
			// This is the destination's area in source coordinates, so writes never leave the
			// destination.
			rc &= new QRect(-srcPt, DstDib.Size);	// クリップ
			if (rc.Empty)
				return true;

			QPoint dstPt = new QPoint(rc.X + srcPt.X, rc.Y + srcPt.Y);
			int wid = rc.Width;
			int hei = rc.Height;
			int wtes = wid * 3;
			int dofs = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int sofs = SrcDib.GetBitsOffset(rc.X, rc.Y);
			// These are the bytes from one row's end to the next row's start, skipping stride
			// padding.
			int ddm = DstDib.Stride - wtes;
			int sdm = SrcDib.Stride - wtes;
			int x, y;
			byte[] dpd = DstDib.Bits;
			byte[] spd = SrcDib.Bits;
			var backcol = BackColor & 0x00ffffff;
			for (y = hei; y != 0; --y) {
				for (x = wid; x != 0; --x) {
					byte b = spd[sofs];
					byte g = spd[sofs + 1];
					byte r = spd[sofs + 2];
					// The source pixel is packed as 0x00RRGGBB to match BackColor with its top
					// byte masked off. Only an exact match is skipped.
					if ((b | (g << 8) | (r << 16)) != backcol) {
						dpd[dofs++] = b; dpd[dofs++] = g; dpd[dofs++] = r;
					}
					else {
						// A background pixel leaves the destination untouched, but the offset
						// still advances.
						dofs += 3;
					}
					sofs += 3;
				}
				dofs += ddm;
				sofs += sdm;
			}
			return true;
		}

		/// <summary>
		/// 指定した位置・矩形で半透明な背景色抜き合成を実行します。
		/// </summary>
		/// <param name="transparentRate">合成の際の透明度を指定します。 0～1000 の範囲で指定します。(0で透明、1000で不透明)</param>
		/// <param name="srcPt">コピー開始位置を指定します。</param>
		/// <param name="srcRect">転送元矩形を指定します。nullの場合はデジタルイメージ全体を対象とします。省略時は null。</param>
		public override bool Blend(int transparentRate, QPoint srcPt = default(QPoint), QRect? srcRect = null)
		{
			if (SrcDib.BitCount != 24 || DstDib.BitCount != 24)
				return false;

			// By this formula transparentRate 0 gives 256 (a full copy) and 1000 gives 0 (no
			// change). For example, 500 gives 500 * 256 / 1000 = 128, so source and destination
			// count equally.
			int chgrate = (1000 - transparentRate) * 256 / 1000;	// 256分率の透明度＝新しい色の割合
			// Values of 255 or more, meaning rates of 3 or below or any negative rate, take the
			// opaque path. This keeps chgrate within 1..254 below.
			if (chgrate >= 255) {
				return this.Blend(srcPt, srcRect);
			}
			else if (chgrate <= 0) {
				return true;	// 完全に透明の時は何もしない
			}
			QRect rc = new QRect(0, 0, SrcDib.Width, SrcDib.Height);
			if (srcRect != null)
				rc &= srcRect.Value;
			rc &= new QRect(-srcPt, DstDib.Size);	// クリップ
			if (rc.Empty)
				return true;

			QPoint dstPt = new QPoint(rc.X + srcPt.X, rc.Y + srcPt.Y);
			int wid = rc.Width;
			int hei = rc.Height;
			int wtes = wid * 3;
			int dofs = DstDib.GetBitsOffset(dstPt.X, dstPt.Y);
			int sofs = SrcDib.GetBitsOffset(rc.X, rc.Y);
			int ddm = DstDib.Stride - wtes;
			int sdm = SrcDib.Stride - wtes;
			int chgorgrate = 256 - chgrate;
			int x, y;
			byte[] dpd = DstDib.Bits;
			byte[] spd = SrcDib.Bits;
			var backcol = BackColor & 0x00ffffff;
			y = hei;
			// The do-while loops run once before testing, so they rely on the Empty check above to
			// rule out a zero width or height.
			do {
				x = wid;
				do {
					byte b1 = dpd[dofs];
					byte g1 = dpd[dofs + 1];
					byte r1 = dpd[dofs + 2];
					byte b2 = spd[sofs];
					byte g2 = spd[sofs + 1];
					byte r2 = spd[sofs + 2];
					if ((b2 | (g2 << 8) | (r2 << 16)) != backcol) {
						// 1/512の誤差を乗せて四捨五入する
						dpd[dofs] = (byte)((b2 * chgrate + b1 * chgorgrate + 128) >> 8);
						dpd[dofs + 1] = (byte)((g2 * chgrate + g1 * chgorgrate + 128) >> 8);
						dpd[dofs + 2] = (byte)((r2 * chgrate + r1 * chgorgrate + 128) >> 8);
					}
					dofs += 3; sofs += 3;
				} while (--x != 0);
				dofs += ddm;
				sofs += sdm;
			} while (--y != 0);
			return true;
		}
	}
}
