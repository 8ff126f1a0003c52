/*
 * Wraps the shell's extra-large system image list through COM, declaring IImageList by hand, and
 * exposes its icon size and icons as managed images. CreateExLargeImageList is the only way to get
 * an instance. GetIconImage turns each icon handle into a bitmap and then destroys the handle.
 * Dispose releases the COM object.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// システムイメージリスト(IImageList)のラッパー
    /// </summary>
    internal class ComImageList : IDisposable
    {
        /// <summary>
        /// GetIconImage に渡す描画フラグ
        /// </summary>
        internal enum ILD
        {
            ILD_TRANSPARENT = 0x0001,
        }

        /// <summary>
        /// 48x48 のシステムイメージリスト
        /// </summary>
        private const int SHIL_EXTRALARGE = 2;

        /// <summary>
        /// IImageList。使用する GetIconSize までの vtable を宣言する。
        /// </summary>
        [ComImport, Guid("46EB5926-582E-4017-9FDF-E8998DAA0950"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IImageList
        {
            /// <summary>
            /// The methods must stay in vtable order because COM calls bind by slot, not by name,
            /// and GetIconSize sits after the thirteen slots above it. PreserveSig makes each
            /// method return its HRESULT instead of throwing.
            /// </summary>
            [PreserveSig] int Add(IntPtr hbmImage, IntPtr hbmMask, out int pi);
            [PreserveSig] int ReplaceIcon(int i, IntPtr hicon, out int pi);
            [PreserveSig] int SetOverlayImage(int iImage, int iOverlay);
            [PreserveSig] int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);
            [PreserveSig] int AddMasked(IntPtr hbmImage, int crMask, out int pi);
            [PreserveSig] int Draw(IntPtr pimldp);
            [PreserveSig] int Remove(int i);
            [PreserveSig] int GetIcon(int i, int flags, out IntPtr picon);
            [PreserveSig] int GetImageInfo(int i, IntPtr pImageInfo);
            [PreserveSig] int Copy(int iDst, IntPtr punkSrc, int iSrc, int uFlags);
            [PreserveSig] int Merge(int i1, IntPtr punk2, int i2, int dx, int dy, ref Guid riid, out IntPtr ppv);
            [PreserveSig] int Clone(ref Guid riid, out IntPtr ppv);
            [PreserveSig] int GetImageRect(int i, IntPtr prc);
            [PreserveSig] int GetIconSize(out int cx, out int cy);
        }

        [DllImport("shell32.dll")]
        private static extern int SHGetImageList(int iImageList, ref Guid riid, out IntPtr ppvObj);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private IImageList imageList;

        private ComImageList(IImageList imageList)
        {
            this.imageList = imageList;
        }

        /// <summary>
        /// 特大アイコン(SHIL_EXTRALARGE)のシステムイメージリストを取得します。
        /// </summary>
        internal static ComImageList CreateExLargeImageList()
        {
            IntPtr ppv;
            Guid iid = typeof(IImageList).GUID;
            // A nonzero HRESULT is treated as failure and raised as a COMException that carries
            // the code.
            int hr = SHGetImageList(SHIL_EXTRALARGE, ref iid, out ppv);
            if (hr != 0)
                throw new COMException("SHGetImageListに失敗しました。", hr);

            // GetObjectForIUnknown takes its own reference for the runtime wrapper, so the
            // reference returned by SHGetImageList is released at once; the wrapper alone keeps
            // the list alive until Dispose.
            object imageList = Marshal.GetObjectForIUnknown(ppv);
            Marshal.Release(ppv);

            return new ComImageList((IImageList)imageList);
        }

        /// <summary>
        /// アイコンのサイズ。取得できない場合は 0x0。
        /// </summary>
        internal Size IconSize
        {
            get
            {
                int cx = 0, cy = 0;
                // The HRESULT is ignored, so a failure leaves cx and cy at their starting zeros.
                imageList.GetIconSize(out cx, out cy);
                return new Size(cx, cy);
            }
        }

        /// <summary>
        /// アイコン画像を作成します。破棄は呼び出し元で行う必要があります。
        /// </summary>
        /// <param name="index">システムイメージインデックス</param>
        /// <param name="ildFlags">ILD フラグ</param>
        /// <param name="overlayIndex">オーバーレイのインデックス(1 から。0 はなし)</param>
        internal Image GetIconImage(int index, int ildFlags, int overlayIndex)
        {
            // Example: overlay 2 with ILD_TRANSPARENT gives 1 | (2 << 8) = 0x0201; the 0x0F00 mask
            // keeps only four bits, so an overlay index of 16 or more loses its high bits.
            IntPtr hIcon;
            // INDEXTOOVERLAYMASK: オーバーレイは 8～11 ビットで指定する
            int hr = imageList.GetIcon(index, ildFlags | ((overlayIndex << 8) & 0x0F00), out hIcon);
            if (hr != 0)
                throw new COMException("IImageList.GetIconに失敗しました。", hr);

            try
            {
                // ToBitmap draws a separate copy, so the Icon can be disposed and the handle
                // destroyed while the returned bitmap stays usable.
                using (Icon icon = Icon.FromHandle(hIcon))
                {
                    return icon.ToBitmap();
                }
            }
            finally
            {
                // Icon.FromHandle does not take ownership of the handle, so it is destroyed here
                // even when the conversion throws.
                DestroyIcon(hIcon);
            }
        }

        public void Dispose()
        {
            if (imageList != null)
            {
                // imageList is then set to null, so a second Dispose does nothing.
                Marshal.ReleaseComObject(imageList);
                imageList = null;
            }
        }
    }
}
