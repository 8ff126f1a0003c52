/*
 * Coordinates program instances through named system objects. The constructor can create a named
 * mutex that this object holds until Dispose. BootCubeMenu first checks whether a second named
 * mutex already exists. If it does not, it starts the menu executable and waits for either a named
 * event or that process's exit. Any failure while creating the first mutex is ignored, which
 * leaves existMutex null.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common {
	class ConnectionManager : IDisposable {
		Mutex existMutex = null;

		internal ConnectionManager(bool createExistMutex = true) {
			if (createExistMutex) {
				try {
					// The mutex is created without initial ownership and is never waited on in
					// this code, so only its existence counts.
					existMutex = new Mutex(false, @"Sample_Vendor_cubenet");
				} catch (Exception) { }
			}
		}

		~ConnectionManager() {
			Dispose(false);
		}

		/// <summary>
		/// キューブメニューの実行ファイルパス
		/// </summary>
		string CubeMenuPath {
			get {
				return Path.Combine(Application.StartupPath, "CbMenu.exe");
			}
		}

		/// <summary>
		/// Returns true when the other mutex already exists, when checking for it fails in any
		/// other way, or when the launch throws. After the wait it returns false only if that mutex
		/// still cannot be opened.
		/// </summary>
		internal bool BootCubeMenu() {
			try {
				using (var mutex = Mutex.OpenExisting(@"Sample_Vendor_Kintaro", MutexRights.FullControl)) {
					//「キンタロー」が起動して、ユーザーが二重起動させた
					return true;
				}
			} catch (WaitHandleCannotBeOpenedException) {
			} catch (Exception) {
				return true;
			}

			// A manual-reset named event, created unsignalled. The wait below blocks until another
			// process sets it or the started menu process exits.
			using (var wait = new EventWaitHandle(false, EventResetMode.ManualReset, @"Sample_Vendor_DoubleClick")) {
				try {
					using(var process = Process.Start(new ProcessStartInfo(CubeMenuPath) { UseShellExecute = false })) {
						// ownsHandle is false, so disposing this wrapper leaves the process handle
						// to the Process object that owns it.
						using (var exited = new ManualResetEvent(false) { SafeWaitHandle = new SafeWaitHandle(process.Handle, false) }) {
							WaitHandle.WaitAny(new WaitHandle[] { wait, exited });
						}
						try {
							using (var mutex = Mutex.OpenExisting(@"Sample_Vendor_Kintaro", MutexRights.FullControl)) {
							}
						} catch (WaitHandleCannotBeOpenedException) {
							return false;
						}
					}
				} catch (Exception) {
					// The event is manual-reset, so setting it here releases every process waiting
					// on the same named event.
					wait.Set();
				}
			}
			return true;
		}

		/// <summary>
		/// Only the explicit Dispose path releases the mutex; the finalizer path does nothing.
		/// </summary>
		internal void Dispose(bool disopsing) {
			if (disopsing) {
				TelbeRo.Common.Utility.ReleaseObj(ref existMutex);
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
