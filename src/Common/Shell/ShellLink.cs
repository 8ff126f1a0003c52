/*
 * Creates the shell's in-process ShellLink COM object through CoCreateInstance, loads a .lnk file
 * into it through IPersistFile, and hands out the target's item ID list; Dispose releases the COM
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TelbeRo.Common.Shell
{
	/// <summary>
	/// ショートカット(.lnk)ファイルを読み込む IShellLinkW のラッパー
	/// </summary>
	internal class ShellLink : IDisposable
	{
		private static Guid CLSID_ShellLink = new Guid("00021401-0000-0000-C000-000000000046");
		private const uint CLSCTX_INPROC_SERVER = 0x1;
		private const int STGM_READ = 0x0;

		private IShellLinkW shellLink;

		[DllImport("ole32.dll")]
		private static extern int CoCreateInstance(ref Guid rclsid, IntPtr pUnkOuter, uint dwClsContext, ref Guid riid, out IntPtr ppv);

		/// <summary>
		/// CLSID_ShellLink を作成し、IPersistFile でリンクファイルを読み込みます。
		/// </summary>
		internal ShellLink(string lnkPath)
		{
			IntPtr ppv;
			Guid iid = typeof(IShellLinkW).GUID;
			int hr = CoCreateInstance(ref CLSID_ShellLink, IntPtr.Zero, CLSCTX_INPROC_SERVER, ref iid, out ppv);
			if (hr != 0)
				throw new COMException("CoCreateInstance(ShellLink)に失敗しました。", hr);

			shellLink = (IShellLinkW)Marshal.GetObjectForIUnknown(ppv);
			// The runtime wrapper takes its own reference, so the one returned by CoCreateInstance
			// is released here and the wrapper alone keeps the object.
			Marshal.Release(ppv);

			((IPersistFile)shellLink).Load(lnkPath, STGM_READ);
		}

		/// <summary>
		/// リンク先の絶対Pidlを取得します。解放は呼び出し元で行う必要があります。
		/// </summary>
		internal void GetIDList(out IntPtr pidl)
		{
			shellLink.GetIDList(out pidl);
		}

		public void Dispose()
		{
			// The null check and reset make repeated Dispose calls harmless.
			if (shellLink != null)
			{
				Marshal.ReleaseComObject(shellLink);
				shellLink = null;
			}
		}
	}
}
