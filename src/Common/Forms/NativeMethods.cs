/*
 * Declares the Win32 pieces the ListView code uses: list-view message IDs, the LVITEMW layout, two
 * SendMessageW overloads and SetWindowTheme. The message values are LVM_FIRST (0x1000) plus each
 * message's offset. Sequential layout with Unicode strings makes LVITEM match LVITEMW, so it can
 * be sent by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ListView 用の Win32 API
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// ListView メッセージ (LVM_FIRST = 0x1000)
        /// </summary>
        internal enum ViewMessage : uint
        {
            LVM_SETIMAGELIST = 0x1003,
            LVM_GETHEADER = 0x101F,
            LVM_SETITEMSTATE = 0x102B,
            LVM_SETICONSPACING = 0x1035,
        }

        /// <summary>
        /// LVITEMW
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct LVITEM
        {
            internal uint mask;
            internal int iItem;
            internal int iSubItem;
            internal uint state;
            internal uint stateMask;
            internal IntPtr pszText;
            internal int cchTextMax;
            internal int iImage;
            internal IntPtr lParam;
            internal int iIndent;
            internal int iGroupId;
            internal uint cColumns;
            internal IntPtr puColumns;
            internal IntPtr piColFmt;
            internal int iGroup;
        }

        /// <summary>
        /// This overload suits messages whose arguments are plain handles or zero, as SetSortIcon
        /// does with LVM_GETHEADER.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// This overload suits messages such as LVM_SETITEMSTATE, which take an item index in
        /// wParam and a pointer to an LVITEM in lParam.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, ref LVITEM lParam);

        /// <summary>
        /// Returns an HRESULT as an int, where 0 means success.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        internal static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
    }
}
