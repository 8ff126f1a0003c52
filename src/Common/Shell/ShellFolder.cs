/*
 * Wraps a shell folder COM object, starting from the desktop folder and descending by binding
 * child item ID lists, and exposes name parsing, item enumeration and renaming. Each call checks
 * the returned HRESULT and throws a COMException carrying it on any value other than zero. Raw
 * interface pointers are turned into managed wrappers, and the extra native reference is then
 * released. Dispose or the finalizer releases the wrapper, and any later use throws
 * ObjectDisposedException.
 */
using System;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Shell
{
	internal class ShellFolder : IDisposable
	{
		private IShellFolder shellFolder;

		[DllImport("shell32.dll")]
		private static extern int SHGetDesktopFolder(out IntPtr ppshf);

		internal ShellFolder(IShellFolder shellFolder)
		{
			if (shellFolder == null)
				throw new ArgumentNullException("shellFolder");
			this.shellFolder = shellFolder;
		}

		//ファイナライザ
		~ShellFolder()
		{
			Dispose(false);
		}

		internal IShellFolder MyShellFolder
		{
			get
			{
				if (shellFolder == null)
					throw new ObjectDisposedException("pidl");
				else
					return shellFolder;
			}
		}

		internal static ShellFolder CreateDesktopShellFolder()
		{
			IntPtr ppshf;
			int hr = SHGetDesktopFolder(out ppshf);
			if (hr != 0)
				throw new COMException("SHGetDesktopFolderに失敗しました。", hr);

			// The runtime wrapper takes its own reference, so the one returned by the native call
			// is released right away to keep the count balanced.
			object shellFolder = Marshal.GetObjectForIUnknown(ppshf);
			Marshal.Release(ppshf);

			return new ShellFolder((IShellFolder)shellFolder);
		}

		internal ShellFolder BindToObject(IntPtr pidl)
		{
			IntPtr ppvOut = IntPtr.Zero;
			Guid id = typeof(IShellFolder).GUID;
			int hr = this.MyShellFolder.BindToObject(pidl, IntPtr.Zero, ref id, out ppvOut);
			if (hr != 0)
				throw new COMException("IShellFolder.BindToObjectに失敗しました。", hr);

			object shellFolder = Marshal.GetObjectForIUnknown(ppvOut);
			Marshal.Release(ppvOut);

			return new ShellFolder((IShellFolder)shellFolder);
		}

		internal Pidl ParseDisplayName(string displayName)
		{
			uint pchEaten = 0;
			uint pdwAttributes = 0;
			IntPtr ppidl = new IntPtr();
			// Parses relative to this folder with no owner window or bind context; the
			// eaten-character count and the attributes are not read afterwards.
			int hr = MyShellFolder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, displayName, ref pchEaten, out ppidl, ref pdwAttributes);
			if (hr != 0)
				throw new COMException("IShellFolder.ParseDisplayNameに失敗しました。", hr);

			return new Pidl(ppidl);
		}

		internal EnumIDList CreateEnumIDList(IntPtr hwnd, Shell.SHCONTF grfFlags)
		{
			IntPtr enumIDList;
			int hr = MyShellFolder.EnumObjects(hwnd, (uint)grfFlags, out enumIDList);
			if (hr != 0)
				throw new COMException("IShellFolder.EnumObjectsに失敗しました。", hr);

			object itemIDList = Marshal.GetObjectForIUnknown(enumIDList);
			Marshal.Release(enumIDList);

			return new EnumIDList((IEnumIDList)itemIDList);
		}

		internal Pidl Rename(IntPtr hwnd, IntPtr pidl, string name)
		{
			IntPtr ppidlOut;
			int hr = MyShellFolder.SetNameOf(hwnd, pidl, name, 0, out ppidlOut);
			if (hr != 0)
				throw new COMException("IShellFolder.SetNameOfに失敗しました。", hr);

			return new Pidl(ppidlOut);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The null check makes a second Dispose do nothing, and clearing the field makes
			// MyShellFolder throw from then on.
			if (shellFolder != null)
			{
				Marshal.ReleaseComObject(shellFolder);
				shellFolder = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
