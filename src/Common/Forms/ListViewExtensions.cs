/*
 * Shows a sort arrow in a ListView's column header by talking to the header control directly.
 * SetSortIcon gets the header's handle with LVM_GETHEADER through NativeMethods. For each column
 * it reads the format flags with HDM_GETITEMW, clears both arrow flags, adds the arrow for the
 * requested order on the chosen column only, and writes the flags back with HDM_SETITEMW. HDITEM
 * is laid out sequentially, field for field like HDITEMW, so it can be passed to the control by
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ListView の拡張
    /// </summary>
    internal static class ListViewExtensions
    {
        private const uint HDM_GETITEMW = 0x120B;
        private const uint HDM_SETITEMW = 0x120C;
        private const uint HDI_FORMAT = 0x0004;
        private const int HDF_SORTDOWN = 0x0200;
        private const int HDF_SORTUP = 0x0400;

        /// <summary>
        /// HDITEMW
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct HDITEM
        {
            internal uint mask;
            internal int cxy;
            internal IntPtr pszText;
            internal IntPtr hbm;
            internal int cchTextMax;
            internal int fmt;
            internal IntPtr lParam;
            internal int iImage;
            internal int iOrder;
            internal uint type;
            internal IntPtr pvFilter;
            internal uint state;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// ヘッダーのソートアイコンを指定した列にだけ表示します。
        /// </summary>
        internal static void SetSortIcon(this ListView listView, int column, SortOrder order)
        {
            IntPtr header = NativeMethods.SendMessage(listView.Handle, (uint)NativeMethods.ViewMessage.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                HDITEM item = new HDITEM();
                // With only HDI_FORMAT in the mask, the get and set calls touch just fmt, so the
                // column's text, width and image stay as they are.
                item.mask = HDI_FORMAT;
                SendMessage(header, HDM_GETITEMW, new IntPtr(i), ref item);

                // Both flags are cleared on every column first, which removes an arrow left on a
                // previously sorted column. With SortOrder.None no column keeps an arrow.
                item.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                // Example: with 4 columns, column 2 and Ascending, only i == 2 gets HDF_SORTUP,
                // and columns 0, 1 and 3 are written back with no arrow.
                if (i == column && order == SortOrder.Ascending)
                {
                    item.fmt |= HDF_SORTUP;
                }
                else if (i == column && order == SortOrder.Descending)
                {
                    item.fmt |= HDF_SORTDOWN;
                }
                SendMessage(header, HDM_SETITEMW, new IntPtr(i), ref item);
            }
        }
    }
}
