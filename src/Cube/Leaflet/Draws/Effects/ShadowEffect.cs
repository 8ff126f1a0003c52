/*
 * Draws a blurred drop shadow behind an object, shifted by shadowOffset, from a cached bitmap.
 * UpdateCache renders the object, with its bounds grown by BlurRadius + 1 on each side, into a
 * bitmap limited to LimitWidth pixels, converts the blur radius to pixels and passes both to
 * MakeShadow, whose result replaces the cached shadow. Draw rebuilds the cache when the inherited
 * Update flag is set, the draw mode changes or the pixel size shifts by more than 0.1, then paints
 * the shadow before the object so the object stays on top. ThreadPoolCallback runs a box blur on
 * the alpha channel of one band of rows described by a ThreadParams.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using TelbeRo.Common;
using TelbeRo.Common.File;
using System.Threading;

namespace TelbeRo.Cube.Leaflet.Draws.Effects
{
    /// <summary>
    /// 影エフェクト
    /// </summary>
    internal partial class ShadowEffect : Effect
    {
        /// <summary>
        /// Inputs for one ThreadPoolCallback run: blur radius, divisor, the band's size and both
        /// strides, pointers to its first destination row and to the top-left of its source window,
        /// and an event to signal on completion. Both bitmaps must stay locked until that event is
        /// set.
        /// </summary>
        private class ThreadParams
        {
            internal int blur;
            internal int div;
            internal int destWidth;
            internal int destHeight;
            internal int destStride;
            internal int srcStride;
            internal unsafe byte* destLine;
            internal unsafe byte* srcBeginLine;
            internal ManualResetEvent resetEvent;
        }

        /// <summary>
        /// Chunk ids for this effect start at 3001.
        /// </summary>
        protected enum ChunkID : ushort
        {
            Begin = 3001
        }

        private const float LimitWidth = 500;  // 通常時の画像の最大幅/高さ
        private const int MarginPixel = 4;

        private const float BlurRadius = 10;   // ぼかし幅 (mm)

        private RectangleF shadowDestRect = new RectangleF();
        /// <summary>
        /// Shadow shift to the right and down, in the object's units, added to the object's
        /// position.
        /// </summary>
        private PointF shadowOffset = new PointF(10, 10);
        private Bitmap shadowBitmap;

        private SizeF lastPixel = new SizeF();
        private DrawMode lastDrawMode;

        #region プロパティ
        internal override EffectKind Kind
        {
            get { return EffectKind.Shadow; }
        }
        #endregion

        /// <summary>
        /// オブジェクトを描画する。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">引数</param>
        internal override void Draw(DrawObject obj, DrawArgs args)
        {
            RectangleF bounds = obj.GetBounds();
            if (bounds.IsEmpty)
            {
                obj.Draw(args);
                return;
            }

            if (IsNeedUpdateCache(bounds, args))
            {
                UpdateCache(bounds, obj, args);
                this.Update = false;
            }

            if (shadowBitmap != null)
            {
                RectangleF shadowRect = shadowDestRect;
                shadowRect.Offset(shadowOffset.X + bounds.X, shadowOffset.Y + bounds.Y);
                // Painted before the object so that the object covers it.
                args.G.DrawImage(shadowBitmap, shadowRect);
            }

            obj.Draw(args);
        }

        /// <summary>
        /// オブジェクトの更新領域を取得する。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        /// <returns>更新領域</returns>
        internal override RectangleF GetUpdateBounds(DrawObject obj)
        {
            RectangleF bounds = obj.GetBounds();
            if(bounds.IsEmpty)
                return RectangleF.Empty;

            // Relies on shadowDestRect from the last UpdateCache; before the first build that
            // rectangle has zero size.
            RectangleF shadowRect = shadowDestRect;
            shadowRect.Offset(shadowOffset.X + bounds.X, shadowOffset.Y + bounds.Y);
            return shadowRect;
        }

        /// <summary>
        /// キャッシュを更新する必要があるか
        /// </summary>
        /// <param name="bounds">描画領域</param>
        /// <param name="args">描画引数</param>
        /// <returns>判定結果</returns>
        private bool IsNeedUpdateCache(RectangleF bounds, DrawArgs args)
        {
            if (this.Update || shadowBitmap == null || lastDrawMode != args.Mode)
                return true;
            // Inflated the same way as in UpdateCache, so both compute the same pixel size for the
            // comparison.
            bounds.Inflate(BlurRadius+1, BlurRadius + 1);
            SizeF pixel = CalcNeedPixel(bounds.Size, args);
            if (Math.Abs(pixel.Width - lastPixel.Width) > 0.1f || Math.Abs(pixel.Height - lastPixel.Height) > 0.1f)
                return true;
            return false;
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
            if (args.Mode == DrawMode.Edit)
            {
                SizeF device = args.ProjectToDeviceMatrix.TransformVector(size);
                width = device.Width;
                height = device.Height;
            }
            else
            {
                // Outside Edit mode, the size is scaled by the target DPI; at 600 DPI, a width
                // of 254 gives 600 pixels.
                width = args.G.DpiX / 254.0f * size.Width;
                height = args.G.DpiY / 254.0f * size.Height;
            }

            if (width > LimitWidth || height > LimitWidth)
            {
                // Uniform scale so that neither side exceeds 500 pixels, so 800 by 400 becomes 500
                // by 250.
                float cor = Math.Min(LimitWidth / width, LimitWidth / height);
                width *= cor;
                height *= cor;
            }
            return new SizeF(width, height);
        }

        /// <summary>
        /// スレッドプール用コールバック
        /// </summary>
        /// <param name="obj">引数</param>
        private unsafe static void ThreadPoolCallback(Object obj)
        {
            ThreadParams tp = (ThreadParams)obj;
            int blur = tp.blur;
            int div = tp.div;
            int destWidth = tp.destWidth;
            int destHeight = tp.destHeight;
            int destStride = tp.destStride;
            int srcStride = tp.srcStride;
            byte* destLine = tp.destLine;
            byte* srcBeginLine = tp.srcBeginLine;

            for (int py = 0; py < destHeight; py++)
            {
                byte* dest = destLine;
                byte* srcBegin = srcBeginLine;
                for (int px = 0; px < destWidth; px++)
                {
                    // Each destination pixel sums the alpha of a square window (2·blur+1) pixels
                    // wide whose top-left is srcBegin, so the source must extend 2·blur pixels
                    // beyond the band on the right and at the bottom.
                    int sum = 0;

                    byte* srcLine = srcBegin;
                    for (int sy = -blur; sy <= blur; sy++)
                    {
                        byte* src = srcLine;
                        for (int sx = -blur; sx <= blur; sx++)
                        {
                            sum += src[3];
                            src += 4;
                        }
                        srcLine += srcStride;
                    }
                    // When div is the window's pixel count, (2·blur+1)², this is the mean alpha at
                    // 70%; for blur 2, div 25 and sum 2550, it gives 102 × 0.7, truncated to 71.
                    // Only the alpha byte is written.
                    dest[3] = (byte)(sum / div * 0.7f);
                    dest += 4;
                    srcBegin += 4;
                }
                destLine += destStride;
                srcBeginLine += srcStride;
            }

            // Set only after the last row, so a waiting thread sees the whole band finished.
            tp.resetEvent.Set();
        }

        /// <summary>
        /// キャッシュを更新する。
        /// </summary>
        /// <param name="bounds">描画領域</param>
        /// <param name="obj">オブジェクト</param>
        /// <param name="args">描画引数</param>
        internal void UpdateCache(RectangleF bounds, DrawObject obj, DrawArgs args)
        {
            RectangleF oldBounds = bounds;
            // Grown by BlurRadius + 1 so that the blurred edge fits inside the cache.
            bounds.Inflate(BlurRadius+1, BlurRadius+1);
            SizeF pixel = CalcNeedPixel(bounds.Size, args);

            lastPixel = pixel;
            lastDrawMode = args.Mode;

            int radius = 0;
            // A margin of MarginPixel on each side.
            using (Bitmap bmp = new Bitmap((int)pixel.Width + MarginPixel * 2, (int)pixel.Height + MarginPixel * 2))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Maps the inflated bounds' top-left to (MarginPixel, MarginPixel) and scales
                    // them to the pixel size.
                    g.TranslateTransform(MarginPixel, MarginPixel);
                    g.ScaleTransform(pixel.Width / bounds.Width, pixel.Height / bounds.Height);
                    g.TranslateTransform(-bounds.X, -bounds.Y);

                    //照合用にミニマムの引数をつくってみる(カーテン面倒くさいので横着中)
                    obj.Draw(new DrawArgs { G = g, Mode = args.Mode, EffectSampling = true });

                    using (Matrix mat = g.Transform)
                    {
                        // Blur radius in pixels from the transform's x scale, truncated; at a
                        // scale of 2.5, 10 mm gives 25.
                        radius = (int)mat.TransformVectorX(BlurRadius);

                        //デバイス座標系を論理座標系に逆変換して矩形領域更新
                        mat.Invert();
                        // Maps the full bitmap, margins included, back to the object's units.
                        shadowDestRect = mat.TransformRect(new RectangleF(0, 0, bmp.Width, bmp.Height));
                        // Stored relative to the un-inflated bounds so Draw can add the current
                        // bounds.X and bounds.Y, letting a moved object reuse the cache.
                        shadowDestRect.Offset(-oldBounds.X, -oldBounds.Y);
                    }
                }
                // The old shadow is released only after the new rendering is complete; bmp itself
                // is disposed when this using block ends.
                Utility.ReleaseObj(ref shadowBitmap);
                shadowBitmap = MakeShadow(bmp, radius);
            }
        }

        #region IDisposable メンバ

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Utility.ReleaseObj(ref shadowBitmap);
            }
        }
        #endregion

        #region IChunkSerializable メンバ

        public override void OnWriteChunk(ChunkStream stream)
        {
            // Only the base effect's chunks are written; the shadow adds none of its own.
            base.OnWriteChunk(stream);
        }

        public override void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
        {
            base.OnReadChunk(stream, id, length, param);
        }

        #endregion
    }
}
