/*
 * Declares the shell folder, item enumerator and shortcut COM interfaces, along with the
 * enumeration flags and the item ID layout they use. Every method keeps PreserveSig, so it returns
 * its HRESULT as a number instead of throwing when a call fails; a negative value means failure.
 * Objects come back as raw IntPtr interface pointers and item ID lists, so callers turn them into
 * these interfaces and release them themselves. A folder's EnumObjects takes SHCONTF bits and
 * yields an enumerator whose Next hands out item ID lists.
 */
using Microsoft.Win32;
using TelbeRo.Common.Shell;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TelbeRo.Common.Shell
{
	/// <summary>
	/// EnumObjects に渡す列挙対象のフラグ
	/// </summary>
	[Flags]
	internal enum SHCONTF : uint
	{
		/// <summary>
		/// Combine both bits, giving 0x60, to list folders and other items together; EnumObjects
		/// takes its flags as a uint, so cast first.
		/// </summary>
		SHCONTF_FOLDERS = 0x0020,
		SHCONTF_NONFOLDERS = 0x0040,
	}

	/// <summary>
	/// SHITEMID。cb はこの項目自身を含むバイト数で、0 がリストの終端。
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ITEMIDLIST
	{
		/// <summary>
		/// Because cb is a ushort, a single item can be at most 65535 bytes; for example, an item
		/// with cb 12 is followed by the next item 12 bytes further on.
		/// </summary>
		internal ushort cb;
	}

	/// <summary>
	/// IShellFolder。vtable の順序どおりに宣言する。
	/// </summary>
	[ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IShellFolder
	{
		/// <summary>
		/// Members map to vtable slots by position after the IUnknown methods, so reordering or
		/// removing one makes every later call hit the wrong slot.
		/// </summary>
		[PreserveSig] int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, ref uint pchEaten, out IntPtr ppidl, ref uint pdwAttributes);
		[PreserveSig] int EnumObjects(IntPtr hwnd, uint grfFlags, out IntPtr ppenumIDList);
		[PreserveSig] int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
		[PreserveSig] int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
		[PreserveSig] int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
		[PreserveSig] int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);
		[PreserveSig] int GetAttributesOf(uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl, ref uint rgfInOut);
		[PreserveSig] int GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);
		/// <summary>
		/// pName is a raw pointer, so the caller supplies the memory the name is written into.
		/// </summary>
		[PreserveSig] int GetDisplayNameOf(IntPtr pidl, uint uFlags, IntPtr pName);
		[PreserveSig] int SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName, uint uFlags, out IntPtr ppidlOut);
	}

	/// <summary>
	/// IEnumIDList。Next は S_OK(0) / S_FALSE(1) をそのまま返す。
	/// </summary>
	[ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IEnumIDList
	{
		/// <summary>
		/// rgelt is a single out pointer, so each call receives one item ID list.
		/// </summary>
		[PreserveSig] uint Next(uint celt, out IntPtr rgelt, out uint pceltFetched);
		[PreserveSig] int Skip(uint celt);
		[PreserveSig] int Reset();
		[PreserveSig] int Clone(out IntPtr ppenum);
	}

	/// <summary>
	/// IShellLinkW。CLSID_ShellLink から作成し、IPersistFile でファイルを読み込む。
	/// </summary>
	[ComImport, Guid("000214F9-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IShellLinkW
	{
		/// <summary>
		/// Each StringBuilder needs room for at least cch characters, because cch tells the native
		/// side how much it may write.
		/// </summary>
		[PreserveSig] int GetPath([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, uint fFlags);
		[PreserveSig] int GetIDList(out IntPtr ppidl);
		[PreserveSig] int SetIDList(IntPtr pidl);
		[PreserveSig] int GetDescription([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
		[PreserveSig] int SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
		[PreserveSig] int GetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
		[PreserveSig] int SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
		[PreserveSig] int GetArguments([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
		[PreserveSig] int SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
		[PreserveSig] int GetHotkey(out ushort pwHotkey);
		[PreserveSig] int SetHotkey(ushort wHotkey);
		[PreserveSig] int GetShowCmd(out int piShowCmd);
		[PreserveSig] int SetShowCmd(int iShowCmd);
		[PreserveSig] int GetIconLocation([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cch, out int piIcon);
		[PreserveSig] int SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
		[PreserveSig] int SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, uint dwReserved);
		[PreserveSig] int Resolve(IntPtr hwnd, uint fFlags);
		[PreserveSig] int SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
	}
}
