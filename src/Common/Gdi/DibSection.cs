/*
 * Wraps a GDI device-independent bitmap section of 24 or 32 bits per pixel whose pixel memory can
 * be addressed directly through GetPointer. The constructor computes the padded row length and
 * fills a BITMAPINFO header, then calls CreateDIBSection, which returns both the bitmap handle and
 * the pixel buffer. The buffer belongs to that handle and is freed with it when Destroy calls
 * DeleteObject, from Dispose or the finalizer. Trim and Clone create new sections and copy pixels
 * into them with BitBlt between BitmapDC wrappers; the caller owns each returned object.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Gdi
{
    /// <summary>
    /// DIBセクションクラス
    /// </summary>
    internal class DibSection : IDisposable
    {
        /// <summary>
        /// hdc：コンテキストへのハンドルです。pbmi パラメーターで指定される情報を使用して DIB を作成する際に、 圧縮ビットマップ情報を取る デバイスに依存しないビットマップを使用する場合、この ハンドルは無視されます。 ただし、 DIB_PAL_COLORS 値で定義される色を参照するには hdc を使用します。
        /// ppvBits：バッファーへのポインターを戻します。 
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits
                                    , IntPtr hSection, uint dwOffset);
        [DllImport("gdi32.dll")]
        private static extern int DeleteObject(IntPtr hObject);

        #region フィールド
        private BITMAPINFO bitmapinfo = new BITMAPINFO();
        /// <summary>
        /// Total pixel bytes, bytesPerLine times height.
        /// </summary>
        private int imageMemorySize;
        /// <summary>
        /// Filled by CreateDIBSection and valid only while bitmapHandle is alive, since deleting
        /// the bitmap frees this memory.
        /// </summary>
        private IntPtr imageBuffer = IntPtr.Zero;
        private IntPtr bitmapHandle = IntPtr.Zero;

        private int width;
        private int height;
        private int bitsPerPixel;
        private int bytesPerPixel;
        private int bytesPerLine;
        #endregion

        #region コンストラクタ
        internal DibSection(int width, int height, int bitsPerPixel)
        {
            // Only 24 and 32 bits per pixel are accepted; any other depth throws ArgumentException
            // before anything is allocated.
            switch (bitsPerPixel)
            {
                case 24:
                case 32:
                    break;
                default:
                    throw new ArgumentException("", "bitCount");
            }
            this.bitsPerPixel = bitsPerPixel;
            this.width = width;
            this.height = height;
            this.bytesPerPixel = bitsPerPixel / 8;
            this.bytesPerLine = bytesPerPixel * width;
            // DIB rows are padded to a multiple of 4 bytes; for example, width 5 at 24 bpp is 15
            // bytes, padded to 16. At 32 bpp no padding is ever needed.
            while (bytesPerLine % 4 > 0) //１ラインが4Byteの倍数になるように調整
                bytesPerLine++;
            this.imageMemorySize = bytesPerLine * height;

            //ビットマップ情報の初期化
            bitmapinfo.bmiHeader.biSize = (uint)Marshal.SizeOf(bitmapinfo.bmiHeader);
            bitmapinfo.bmiHeader.biWidth = width;
            // A positive height makes a bottom-up DIB, with the image's bottom row first in
            // memory; GetPointer flips y to match.
            bitmapinfo.bmiHeader.biHeight = height;
            bitmapinfo.bmiHeader.biPlanes = 1;
            bitmapinfo.bmiHeader.biBitCount = (ushort)bitsPerPixel;
            // 0 is BI_RGB, which means uncompressed pixels.
            bitmapinfo.bmiHeader.biCompression = 0; //圧縮指定
            //ほとんど使用しないデータ
            bitmapinfo.bmiHeader.biSizeImage = 0;
            bitmapinfo.bmiHeader.biXPelsPerMeter = 0;
            bitmapinfo.bmiHeader.biYPelsPerMeter = 0;
            bitmapinfo.bmiHeader.biClrUsed = 0;
            bitmapinfo.bmiHeader.biClrImportant = 0;

            //Create DIBSection
            IntPtr handle = IntPtr.Zero;
            // The device context is needed only during creation and is released right after it.
            using (ClientDC dc = new ClientDC(handle))
            {
                // iUsage 0 is DIB_RGB_COLORS, and a zero section handle lets the system allocate
                // the pixel memory, whose address comes back in imageBuffer.
                bitmapHandle = CreateDIBSection(dc.Handle, ref bitmapinfo, 0, out imageBuffer, IntPtr.Zero, 0);
            }
            // Failure throws, so a constructed object always holds a valid handle until it is
            // destroyed.
            if (bitmapHandle == IntPtr.Zero)
                throw new Exception("DibSectionの作成に失敗しました。");
        }

        /// <summary>
        /// Frees the GDI handle if Dispose was not called.
        /// </summary>
        ~DibSection()
        {
            Destroy();
        }
        #endregion

        #region プロパティ
        internal int Width { get { return width; } }
        internal int Height { get { return height; } }
        internal int BytesPerLine { get { return bytesPerLine; } }
        internal int BitsPerPixel { get { return bitsPerPixel; } }
        internal IntPtr BitmapHandle { get { return bitmapHandle; } }
        #endregion

        /// <summary>
        /// 画像データへのポインターを取得します。
        /// </summary>
        internal IntPtr GetPointer(int x, int y)
        {
            // For example, with height 100, bytesPerLine 16 and 3 bytes per pixel, pixel (2, 0)
            // lies in memory row 99 at byte 99*16 + 2*3 = 1590. Nothing checks x and y, so they
            // must lie inside the image.
            return imageBuffer + (height - 1 - y) * bytesPerLine + x * bytesPerPixel;
        }

        /// <summary>
        /// ビットマップを解放する。
        /// </summary>
        private void Destroy()
        {
            // Zeroing the handle makes repeated calls, such as Dispose followed by the finalizer,
            // harmless.
            if (bitmapHandle != IntPtr.Zero)
            {
                DeleteObject(bitmapHandle);
                bitmapHandle = IntPtr.Zero;
            }
        }

        internal DibSection Trim(int xNew, int yNew, int widthNew, int heightNew)
        {
            // Each side is clamped to at least 1 so the new section can always be created.
            DibSection newDib = new DibSection(Math.Max(widthNew, 1), Math.Max(heightNew, 1), bitsPerPixel);
            using (BitmapDC dcOld = new BitmapDC(this.BitmapHandle))
            {
                using (BitmapDC dcNew = new BitmapDC(newDib.BitmapHandle))
                {
                    // SRCCOPY copies pixels unchanged, starting at (xNew, yNew) in this bitmap and
                    // going to the new bitmap's origin.
                    dcNew.BitBlt(0, 0, widthNew, heightNew, dcOld, xNew, yNew, (int)TernaryRasterOperations.SRCCOPY);
                }
            }
            return newDib;
        }

        internal DibSection Clone()
        {
            DibSection newDib = new DibSection(width, height, bitsPerPixel);
            using (BitmapDC dcOld = new BitmapDC(this.BitmapHandle))
            {
                using (BitmapDC dcNew = new BitmapDC(newDib.BitmapHandle))
                {
                    dcNew.BitBlt(0, 0, width, height, dcOld, 0, 0, (int)TernaryRasterOperations.SRCCOPY);
                }
            }
            return newDib;
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            // Suppressing finalization first means the handle is freed exactly once, here.
            GC.SuppressFinalize(this);
            Destroy();
        }
        #endregion
    }
}
