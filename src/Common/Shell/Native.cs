using System;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Shell
{
    /// <summary>
    /// Flag values follow the Win32 SHGetFileInfo request bits and must not be renumbered; several
    /// may be combined in one call.
    /// </summary>
    [Flags]
    internal enum SHGFI : uint
    {
        SHGFI_ICON = 0x000000100,     // get icon
        SHGFI_DISPLAYNAME = 0x000000200,     // get display name
        SHGFI_TYPENAME = 0x000000400,     // get type name
        SHGFI_ATTRIBUTES = 0x000000800,     // get attributes
        SHGFI_ICONLOCATION = 0x000001000,     // get icon location
        SHGFI_EXETYPE = 0x000002000,     // return exe type
        SHGFI_SYSICONINDEX = 0x000004000,     // get system icon index
        SHGFI_LINKOVERLAY = 0x000008000,     // put a link overlay on icon
        SHGFI_SELECTED = 0x000010000,     // show icon in selected state
        SHGFI_ATTR_SPECIFIED = 0x000020000,     // get only specified attributes
        /// <summary>
        /// Zero, so large icon is the default whenever the small-icon bit is absent; testing for it
        /// with a bitwise AND always yields false.
        /// </summary>
        SHGFI_LARGEICON = 0x000000000,     // get large icon
        SHGFI_SMALLICON = 0x000000001,     // get small icon
        SHGFI_OPENICON = 0x000000002,     // get open icon
        SHGFI_SHELLICONSIZE = 0x000000004,     // get shell size icon
        SHGFI_PIDL = 0x000000008,     // pszPath is a pidl
        SHGFI_USEFILEATTRIBUTES = 0x000000010,     // use passed dwFileAttribute
        SHGFI_OVERLAYINDEX = 0x000000040,     // Get the index of the overlay in the upper 8 bits of the iIcon 
    }

    /// <summary>
    /// Unicode layout must match the wide-character shell structure, so the fixed string lengths of
    /// 260 and 80 characters are part of the binary layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHFILEINFO
    {
        internal IntPtr hIcon;
        internal Int32 iIcon;
        internal UInt32 dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal String szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        internal String szTypeName;
    }

    /// <summary>
    /// Pack of 4 keeps the FILETIME fields at the offsets the native wide find-data structure uses;
    /// changing packing or field order shifts cFileName.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    internal struct WIN32_FIND_DATAW
    {
        public const Int32 MAX_PATH = 260;
        public UInt32 dwFileAttributes;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
        public UInt32 nFileSizeHigh;
        public UInt32 nFileSizeLow;
        public UInt32 dwReserved0;
        public UInt32 dwReserved1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public String cFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public String cAlternateFileName;
    }

    /// <summary>
    /// Explicit layout reproduces a native union: the string pointers and the offset share the
    /// bytes after uType, and uType decides which one is valid.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 264)]
    internal struct STRRET
    {
        [FieldOffset(0)]
        public UInt32 uType;
        [FieldOffset(4)]
        public IntPtr pOleStr;
        [FieldOffset(4)]
        public IntPtr pStr;
        [FieldOffset(4)]
        public UInt32 uOffset;
        /// <summary>
        /// On a 64-bit process an IntPtr at offset 4 is misaligned relative to native layout, so
        /// this struct assumes a 32-bit process.
        /// </summary>
        [FieldOffset(4)]
        public IntPtr cStr;
    }
}
