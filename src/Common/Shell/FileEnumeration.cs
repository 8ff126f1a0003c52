/*
 * Lists the contents of a shell folder on a worker thread and hands the result back to the UI.
 * EnumeratsFile stores the parent pidl and callback, then starts a thread whose ThreadProc walks
 * the folder's children. Each child becomes a FileInfo through GetFileInfo and is collected in a
 * FileInfos. When the walk finishes, the list is posted to the callback's Control with
 * BeginInvoke. StopEnumeration sets a flag that the loop checks between items and then waits for
 * the thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TelbeRo.Common.Forms;

namespace TelbeRo.Common.Shell
{
	internal class FileEnumeration
	{
		private Pidl parentPidl;
		/// <summary>
		/// The callback's Target must be a Control; otherwise the results are never delivered.
		/// </summary>
		private EnumerationFinishDelegate enumerationFinDelegate;
		private Thread enumThread;
		private bool stopThread;

		#region internal

		internal delegate void EnumerationFinishDelegate(FileInfos fileInfos);

		internal Thread ThreadState
		{
			get{ return enumThread; }
		}
		internal bool StopThread
		{
			get{ return stopThread; }
		}

		/// <summary>
		/// CubePocket に覧させたいフォルダを登録して、フォルダの情報を列挙する。
		/// </summary>
		internal void EnumeratsFile(Pidl parentPidl, EnumerationFinishDelegate d)
		{
			this.parentPidl = parentPidl;
			this.enumerationFinDelegate = d;
			stopThread = false;

			enumThread = new Thread(ThreadProc);
			System.OperatingSystem os = System.Environment.OSVersion;
			if (os.Platform == System.PlatformID.Win32NT
			 && os.Version.Major >= 6)
			{
				// On Windows NT version 6 or later the thread runs in a single-threaded apartment;
				// older systems keep the default apartment.
				enumThread.SetApartmentState(ApartmentState.STA);
			}
			enumThread.Start();
		}

		internal void StopEnumeration()
		{
			stopThread = true;
			if (enumThread != null)
			{
				try
				{
					// Waits up to 5000 ms for the loop to see the flag before aborting the thread.
					// Any failure here is ignored, and the thread reference is cleared either way.
					if (!enumThread.Join(5000))
					{
						enumThread.Abort();
					}
				}
				catch(System.Exception)
				{
				}
				enumThread = null;
			}
		}

		#endregion

		#region private

		private void ThreadProc()
		{
			FileInfos fileInfos = new FileInfos();

			try
			{
				using (ShellFolder parentRcShell = parentPidl.CreateShellFolder())
				using (EnumIDList enumIDList = parentRcShell.CreateEnumIDList(IntPtr.Zero, SHCONTF.SHCONTF_FOLDERS | SHCONTF.SHCONTF_NONFOLDERS))
				using (new WaitCursor())
				{
					for (; ; )
					{
						Pidl childPidl = enumIDList.Next();
						if (childPidl == null) break;
						// A failure on one child skips only that child, and the walk continues.
						try
						{
							using (Pidl fullPidl = parentPidl + childPidl)
							{
								FileInfo fileInfo = GetFileInfo(fullPidl);
								if (fileInfo != null)
								{
									fileInfos.Add(fileInfo);
								}
							}
						}
						catch (System.Exception)
						{
						}

						// Returning here skips the callback, so a stopped enumeration reports
						// nothing.
						if (stopThread) return;
					}
				}
			}
			catch (System.Exception)
			{
			}

			Control target = enumerationFinDelegate.Target as Control;
			if (target != null)
			{
				try
				{
					target.BeginInvoke(enumerationFinDelegate, fileInfos);
				}
				catch (System.Exception)
				{
				}
			}
		}

		internal static FileInfo GetFileInfo(Pidl fullPidl)
		{
			// パスを取得
			string path = fullPidl.PathName;
			string extention = Path.GetExtension(path);

			// zipは除く
			if (string.Compare(extention, ".zip", true) == 0 || string.Compare(extention, ".cab", true) == 0)
			{
				return null;
			}

			// ドライブ文字リンクのファイルを検出する為の救済措置
			if (string.Compare(extention, ".lnk", true) == 0 && !IsLinkFileToFolder(path))
			{
				return null;
			}

			FileInfo fileInfo = new FileInfo();

			SHFILEINFO shFileInfo = new SHFILEINFO();
			fullPidl.GetFileInfo(ref shFileInfo, SHGFI.SHGFI_ICON | SHGFI.SHGFI_DISPLAYNAME | SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_ATTRIBUTES | SHGFI.SHGFI_SYSICONINDEX | SHGFI.SHGFI_OVERLAYINDEX);

			// 不要なので破棄しておきます
			if (shFileInfo.hIcon != System.IntPtr.Zero)
			{
				Pidl.DestroyIcon(shFileInfo.hIcon);
			}

			fileInfo.Pidl = fullPidl.TailPidl;
			// With the overlay-index flag, the overlay index sits in the top 8 bits of iIcon and
			// the system icon index in the low 24. For example, iIcon 0x02000005 gives IconIndex 5
			// and OverlayIconIndex 2.
			fileInfo.IconIndex = shFileInfo.iIcon & (int)0xFFFFFF;
			fileInfo.OverlayIconIndex = shFileInfo.iIcon >> 24;
			fileInfo.DisplayName = shFileInfo.szDisplayName;
			fileInfo.FileType = shFileInfo.szTypeName;
			fileInfo.FileAttribute = shFileInfo.dwAttributes;

			// 全ネットワーク内のコンピュータは除く			
			if ((shFileInfo.dwAttributes & 0x20000000u) > 0
			 && (shFileInfo.dwAttributes & 0x10000000u) == 0
			 && (shFileInfo.dwAttributes & 0x40000000u) == 0)
			{
				return null;
			}

			// Items without a file-system path keep the default timestamp and size. Folders get a
			// timestamp but no size.
			if (path != string.Empty)
			{
				fileInfo.UpdateTimeStamp = System.IO.File.GetLastWriteTime(path);
				if (!fileInfo.IsFolder)
				{
					System.IO.FileInfo file = new System.IO.FileInfo(path);
					fileInfo.FileSize = file.Length;
				}
			}

			return fileInfo;
		}

		/// <summary>
		/// ドライブ文字リンクかどうかを検出。
		/// DriveType.CDRom でダメだった為。
		/// </summary>
		internal static bool IsLinkFileToFolder(string fullLinkFilePath)
		{
			// Returns false for paths that are not .lnk and for links without an ID list. It
			// returns true only when the link target carries the folder bit.
			string extention = Path.GetExtension(fullLinkFilePath);
			if (string.Compare(extention, ".lnk", true) == 0)
			{
				using (ShellLink shellLink = new ShellLink(fullLinkFilePath))
				{
					IntPtr pidlHandle = IntPtr.Zero;
					shellLink.GetIDList(out pidlHandle);

					if (pidlHandle != IntPtr.Zero)
					{
						using (Pidl linkPidl = new Pidl(pidlHandle))
						{
							SHFILEINFO shFileInfo = new SHFILEINFO();
							linkPidl.GetFileInfo(ref shFileInfo, SHGFI.SHGFI_ATTRIBUTES);
							if ((shFileInfo.dwAttributes & 0x20000000u) > 0)
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		#endregion
	}
}
