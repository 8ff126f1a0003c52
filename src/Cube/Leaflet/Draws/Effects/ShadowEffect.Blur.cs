using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace TelbeRo.Cube.Leaflet.Draws.Effects
{
    partial class ShadowEffect
    {
        /// <summary>
        /// オブジェクトを描いた画像のアルファをぼかして、同じ大きさの影の画像を作る。
        /// 縦を帯に分けて、スレッドプールで並行してぼかす。
        /// </summary>
        /// <param name="src">オブジェクトを描いた画像</param>
        /// <param name="blur">ぼかし幅 (pixel)</param>
        /// <returns>影の画像 (黒、アルファのみ)</returns>
        private unsafe static Bitmap MakeShadow(Bitmap src, int blur)
        {
            Bitmap dest = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            // The window of each destination pixel is centred on it, so a border of blur pixels stays
            // transparent; the object is drawn further inside than that (bounds inflated plus the margin).
            int destWidth = src.Width - blur * 2;
            int destHeight = src.Height - blur * 2;
            if (destWidth <= 0 || destHeight <= 0)
                return dest;

            BitmapData srcData = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData destData = dest.LockBits(new Rectangle(0, 0, dest.Width, dest.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                int bands = Math.Max(1, Math.Min(Environment.ProcessorCount, destHeight));
                ThreadParams[] tps = new ThreadParams[bands];
                for (int i = 0; i < bands; i++)
                {
                    int top = destHeight * i / bands;
                    tps[i] = new ThreadParams
                    {
                        blur = blur,
                        div = (blur * 2 + 1) * (blur * 2 + 1),
                        destWidth = destWidth,
                        destHeight = destHeight * (i + 1) / bands - top,
                        destStride = destData.Stride,
                        srcStride = srcData.Stride,
                        destLine = (byte*)destData.Scan0 + (top + blur) * destData.Stride + blur * 4,
                        srcBeginLine = (byte*)srcData.Scan0 + top * srcData.Stride,
                        resetEvent = new ManualResetEvent(false),
                    };
                    ThreadPool.QueueUserWorkItem(ThreadPoolCallback, tps[i]);
                }
                // WaitHandle.WaitAll is not allowed on an STA thread, so each band is waited for in turn.
                foreach (ThreadParams tp in tps)
                {
                    tp.resetEvent.WaitOne();
                    tp.resetEvent.Close();
                }
            }
            finally
            {
                dest.UnlockBits(destData);
                src.UnlockBits(srcData);
            }
            return dest;
        }
    }
}
