/*
 * Draws an object and then a faded, upside-down copy of its bottom band just below it, like a
 * reflection on a floor. The band is the last UseHeight units of the union of the object's bounds
 * and location bounds. It is rendered once into a cached bitmap no larger than LimitWidth pixels
 * on a side, its alpha ramped by GradationAlpha, and the bitmap is drawn mirrored on each Draw.
 * The cache is rebuilt when the inherited Update flag is set, the draw mode changes or the needed
 * pixel size shifts by more than 0.1 pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using TelbeRo.Common;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Draws.Effects
{
    /// <summary>
    /// 反射エフェクト
    /// </summary>
    internal class ReflectionEffect : Effect
    {
        /// <summary>
        /// Larger sizes are scaled down uniformly so that neither side of the cache exceeds this
        /// many pixels.
        /// </summary>
        private const float LimitWidth = 500;  // 通常時の画像の最大幅/高さ
        /// <summary>
        /// Gap, in the object's units, between the bottom of the band and the start of the mirrored
        /// image.
        /// </summary>
        private const float Interval = 10;      // 反射画像の間隔
        private const int MarginPixel = 4;
        /// <summary>
        /// Height of the mirrored band in the object's units; the band is measured up from the
        /// bottom of the union bounds.
        /// </summary>
        private const float UseHeight = 150;   // 「上から〜の部分」を反射させる
        /// <summary>
        /// Strongest alpha factor, reached at the band's bottom edge, next to the object.
        /// </summary>
        private const float BeginAlpha = 0.4f; // 開始時点のアルファ値

        /// <summary>
        /// Where the cached bitmap is drawn relative to the band's top-left, in the object's units;
        /// Draw adds the band position each time.
        /// </summary>
        private RectangleF reflectionDestRect = new RectangleF();
        private Bitmap reflectionBitmap;
        private SizeF lastPixel = new SizeF();
        private DrawMode lastDrawMode;

        #region プロパティ
        internal override EffectKind Kind
        {
            get { return EffectKind.Reflection; }
        }

        #endregion

        /// <summary>
        /// オブジェクトを描画する。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">引数</param>
        internal override void Draw(DrawObject obj, DrawArgs args)
        {
            // Drawn unconditionally, so an object with empty bounds still appears, just without a
            // reflection.
            obj.Draw(args);

            RectangleF bounds = obj.GetBounds();
            if (bounds.IsEmpty)
                return;

            RectangleF useLMBounds = GetUseBounds(obj, bounds);
            // UpdateCache runs only when IsNeedUpdateCache says a rebuild is needed, and Update is
            // cleared only after it returns true.
            if (IsNeedUpdateCache(useLMBounds, args) && UpdateCache(useLMBounds, obj, args))
                this.Update = false;
            if (reflectionBitmap != null)
            {
                RectangleF reflectionRect = reflectionDestRect;
                reflectionRect.Offset(useLMBounds.X, useLMBounds.Y + Interval);
                // Passing the rectangle's bottom as y with a negative height makes GDI+ flip the
                // image vertically. The band's bottom edge then sits Interval units below the
                // band, and its top row lies farthest away.
                args.G.DrawImage(reflectionBitmap, reflectionRect.X, reflectionRect.Bottom, reflectionRect.Width, -reflectionRect.Height);
            }
        }

        /// <summary>
        /// オブジェクトの更新領域を取得する。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>更新領域</returns>
        internal override RectangleF GetUpdateBounds(DrawObject obj)
        {
            RectangleF bounds = obj.GetBounds();
            if (bounds.IsEmpty)
                return RectangleF.Empty;
            RectangleF useLMBounds = GetUseBounds(obj, bounds);
            // Moving the band down by its height plus Interval gives the mirrored area; with
            // UseHeight 150 and Interval 10, a band at y 300 to 450 maps to 460 to 610.
            useLMBounds.Offset(0, useLMBounds.Height + Interval);
            return useLMBounds;
        }

        /// <summary>
        /// エフェクトの描画使用領域を取得する。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="bounds">オブジェクトの描画領域</param>
        /// <returns>エフェクトの描画使用領域</returns>
        private RectangleF GetUseBounds(DrawObject obj, RectangleF bounds)
        {
            RectangleF rect = bounds;
            Utility.Union(ref rect, obj.GetLocationBounds());
            // Always UseHeight tall, so for an object shorter than that the band reaches above the
            // object's top.
            return new RectangleF(rect.Left, rect.Bottom - UseHeight, rect.Width, UseHeight);
        }

        /// <summary>
        /// 表現領域サイズに従って、必要なキャッシュのピクセル数計算して返す。
        /// </summary>
        /// <param name="size">表現領域サイズ</param>
        /// <param name="args">描画引数</param>
        /// <returns>必要なキャッシュのピクセル数</returns>
        private SizeF CalcNeedPixel(SizeF size, DrawArgs args)
        {
            float width = 0, height = 0;
            // In Edit mode the size goes through the project-to-device matrix. Otherwise it is
            // scaled by the Graphics DPI over 254, so 150 units at 96 DPI gives about 56.7 pixels.
            if (args.Mode == DrawMode.Edit)
            {
                SizeF device = args.ProjectToDeviceMatrix.TransformVector(size);
                width = device.Width;
                height = device.Height;
            }
            else
            {
                width = args.G.DpiX / 254.0f * size.Width;
                height = args.G.DpiY / 254.0f * size.Height;
            }

            if (width > LimitWidth || height > LimitWidth)
            {
                // Uniform scale that keeps the aspect ratio, so 1000 by 150 becomes 500 by 75.
                float cor = Math.Min(LimitWidth / width, LimitWidth / height);
                width *= cor;
                height *= cor;
            }
            return new SizeF(width, height);
        }

        /// <summary>
        /// キャッシュを更新する必要があるか
        /// </summary>
        /// <param name="useBounds">描画使用領域</param>
        /// <param name="args">描画引数</param>
        /// <returns>判定結果</returns>
        private bool IsNeedUpdateCache(RectangleF useBounds, DrawArgs args)
        {
            if (this.Update || reflectionBitmap == null || lastDrawMode != args.Mode)
                return true;
            SizeF pixel = CalcNeedPixel(useBounds.Size, args);
            // The 0.1-pixel tolerance keeps floating-point noise from forcing a rebuild.
            if (Math.Abs(pixel.Width - lastPixel.Width) > 0.1f || Math.Abs(pixel.Height - lastPixel.Height) > 0.1f)
                return true;
            return false;
        }

        /// <summary>
        /// キャッシュを更新する。
        /// </summary>
        /// <param name="useBounds">描画使用領域</param>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">描画引数</param>
        internal bool UpdateCache(RectangleF useBounds, DrawObject obj, DrawArgs args)
        {
            SizeF pixel = CalcNeedPixel(useBounds.Size, args);

            lastPixel = pixel;
            lastDrawMode = args.Mode;

            // キャッシュ生成
            Utility.ReleaseObj(ref reflectionBitmap);
            // Releases the previous bitmap. Width gets a margin of MarginPixel on each side; height
            // gets one only at the bottom, since drawing starts at y 0.
            reflectionBitmap = new Bitmap((int)pixel.Width + MarginPixel * 2, (int)pixel.Height + MarginPixel);

            using (Graphics g = Graphics.FromImage(reflectionBitmap))
            {
                // Transforms compose in this order, so the band's top-left lands at (MarginPixel,
                // 0) and the band is scaled to exactly pixel.Width by pixel.Height.
                g.TranslateTransform(MarginPixel, 0);
                g.ScaleTransform(pixel.Width / useBounds.Width, pixel.Height / useBounds.Height);
                g.TranslateTransform(-useBounds.X, -useBounds.Y);

                //照合用にミニマムの引数をつくってみる(カーテン面倒くさいので横着中)
                obj.Draw(new DrawArgs { G = g, Mode = args.Mode, EffectSampling = true });

                using (Matrix mat = g.Transform)
                {
                    //デバイス座標系を論理座標系に逆変換して矩形領域更新
                    mat.Invert();
                    // The inverse transform maps the whole bitmap, margins included, back into the
                    // object's units.
                    reflectionDestRect = mat.TransformRect(new RectangleF(0, 0, reflectionBitmap.Width, reflectionBitmap.Height));
                    float deviceMarginPixel = mat.TransformVectorY(MarginPixel);
                    // Makes the rectangle relative to the band and moves it down by UseHeight
                    // minus the bottom margin. After Draw adds the band position plus Interval and
                    // flips the image, the band's bottom edge meets the Interval gap.
                    reflectionDestRect.Offset(-useBounds.X, -useBounds.Y + UseHeight - deviceMarginPixel);
                }
            }
            //反射の濃度調整
            GradationAlpha(reflectionBitmap);
            return true;
        }

        /// <summary>
        /// BitmapのAlpha値を調整する。
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        private unsafe void GradationAlpha(Bitmap bmp)
        {
            // Rows at or below useHeight are the bottom margin and keep the full BeginAlpha
            // factor.
            int useHeight = bmp.Height - MarginPixel;

            BitmapData line1 = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            int width = line1.Width, height = line1.Height;
            int stride = line1.Stride;
            byte* dataPtr = (byte*)line1.Scan0;
            for (int py = 0; py < height; py++)
            {
                // Row 0, the band's top, becomes fully transparent, and opacity grows along a 2.2
                // power curve; halfway down, 0.5^2.2 is about 0.22, times 0.4 gives about 0.087 of
                // the original alpha.
                float alpha = (float)py / useHeight;
                if (alpha > 1.0f)
                    alpha = 1.0f;
                alpha = (float)Math.Pow(alpha, 2.2);
                float alphaCor = alpha * BeginAlpha;

                byte* ptr = dataPtr;
                for (int px = 0; px < width; px++)
                {
                    // Byte 3 of each 32bppArgb pixel, stored in BGRA order, is alpha; the color
                    // bytes are left as they are.
                    ptr[3] = (byte)(ptr[3] * alphaCor);

                    ptr += 4;
                }
                // Advances by Stride, because rows may be padded beyond width times 4 bytes.
                dataPtr += stride;
            }
            bmp.UnlockBits(line1);
        }

        #region IDisposable メンバ
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The cached bitmap is released only on explicit disposal.
                Utility.ReleaseObj(ref reflectionBitmap);
            }
        }
        #endregion
    }
}
