/*
 * Copies an enhanced metafile from the clipboard to a file. A memory copy is taken while the
 * clipboard is open, and a second copy with a path writes the file. Both handles are then deleted,
 * so no metafile handle is kept after the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Imaging {
	/// <summary>
	/// メタファイルに関するユーティリティクラス
	/// </summary>
	class MetafileUtility {
		/// <summary>
		/// Clipboard format id, used both to test for the format and to fetch its data.
		/// </summary>
		private const int CF_ENHMETAFILE = 14;

		/// <summary>
		/// クリップボードを開く
		/// </summary>
		/// <param name="hWndNewOwner">クリップボードに関連付けるウインドウ</param>
		/// <returns>
		/// 関数が成功すると、戻り値は0以外です。 
		/// 関数が失敗すると、戻り値は0です。
		/// </returns>
		[DllImport("user32.dll")]
		private static extern bool OpenClipboard(IntPtr hWndNewOwner);

		/// <summary>
		/// クリップボードのフォーマットを判定する
		/// </summary>
		/// <param name="wFormat">フォーマットの種類</param>
		/// <returns>
		/// 目的の形式が利用可能な場合は、戻り値は0以外です。
		/// 目的の形式が、利用できない場合は戻り値は0です。
		/// </returns>
		[DllImport("user32.dll")]
		private static extern int IsClipboardFormatAvailable(int wFormat);

		[DllImport("user32.dll")]
		private static extern IntPtr GetClipboardData(int wFormat);

		/// <summary>
		/// クリップボードを閉じる
		/// </summary>
		/// <returns>
		/// クリップボードを閉じた場合は、戻り値は0以外です。
		/// 関数が失敗すると、戻り値は0です。
		/// </returns>
		[DllImport("user32.dll")]
		private static extern int CloseClipboard();

		/// <summary>
		/// 拡張メタファイルを削除する
		/// </summary>
		/// <param name="hemf">拡張メタファイルのハンドル </param>
		/// <returns>
		/// 関数が成功すると、戻り値はゼロ以外です。
		/// 関数が失敗すると、戻り値はゼロです。
		/// </returns>
		[DllImport("gdi32.dll")]
		private static extern bool DeleteEnhMetaFile(IntPtr hemf);

		/// <summary>
		/// A null path gives an in-memory copy, and a non-null path writes the copy to that file.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, string path);

		internal static bool ClipboardContainsEnhMetafile {
			get { return IsClipboardFormatAvailable(CF_ENHMETAFILE) != 0 ; }
		}

		private static IntPtr GetEnhMetafileFromClipboard(IntPtr hwnd) {
			IntPtr hemf = IntPtr.Zero;
			// OpenClipboard is only tried when the format is present. If either check fails, Zero
			// is returned.
			if ( ClipboardContainsEnhMetafile && OpenClipboard(hwnd)) {
				// The data handle stays owned by the clipboard, so it is copied before
				// CloseClipboard and never deleted here.
				hemf = CopyEnhMetaFile(GetClipboardData(CF_ENHMETAFILE), null);
				CloseClipboard();
			}
			return hemf;
		}

		/// <summary>
		/// Returns true only if the file copy succeeds; it returns false when there is no metafile,
		/// the clipboard cannot be opened, or the write fails.
		/// </summary>
		internal static bool ClipboardEnhMetafileToFile(IntPtr hwnd, string path) {
			bool ret = false;
			IntPtr hemfSrc = GetEnhMetafileFromClipboard(hwnd);
			if (hemfSrc != IntPtr.Zero) {
				IntPtr hemf = CopyEnhMetaFile(hemfSrc, path);
				if (hemf != IntPtr.Zero) {
					ret = true;
					DeleteEnhMetaFile(hemf);
				}
				DeleteEnhMetaFile(hemfSrc);
			}
			return ret;
		}
	}
}
