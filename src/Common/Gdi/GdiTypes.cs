/*
 * Declares the Win32 DIB header and BITMAPINFO structures with sequential layout so they can be
 * marshalled to GDI calls, plus the SRCCOPY raster operation for BitBlt as both an enum member and
 * an int constant. BITMAPINFO carries only the first color-table entry.
 */
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Gdi
{
    /// <summary>
    /// DIB の形式を表すヘッダーです。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BITMAPINFOHEADER
    {
        internal uint biSize;
        internal int biWidth;
        /// <summary>
        /// In GDI a positive height means the rows are stored bottom-up, and a negative one means
        /// top-down.
        /// </summary>
        internal int biHeight;
        internal ushort biPlanes;
        internal ushort biBitCount;
        internal uint biCompression;
        internal uint biSizeImage;
        internal int biXPelsPerMeter;
        internal int biYPelsPerMeter;
        internal uint biClrUsed;
        internal uint biClrImportant;
    }

    /// <summary>
    /// DIB のヘッダーとカラーテーブル（先頭の1色）です。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BITMAPINFO
    {
        internal BITMAPINFOHEADER bmiHeader;
        internal uint bmiColors;
    }

    /// <summary>
    /// BitBlt のラスターオペレーションです。
    /// </summary>
    internal enum TernaryRasterOperations : uint
    {
        SRCCOPY = 0x00CC0020,
    }

    /// <summary>
    /// BitBlt に渡すラスターオペレーションの値です。
    /// </summary>
    internal static class RasterOp
    {
        internal const int SrcCopy = (int)TernaryRasterOperations.SRCCOPY;
    }
}
