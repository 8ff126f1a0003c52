/*
 * Carries the shell data for one item together with the Pidl it owns. Dispose releases that Pidl
 * once and clears it. Clone gives the copy its own Pidl, so each instance disposes separately, and
 * FileInfos disposes every element it holds.
 */
using System;
using System.Collections.Generic;

namespace TelbeRo.Common.Shell
{
	/// <summary>
	/// フォルダや、お気に入りファイルの情報（パスとアイコン）を保持するクラスです。
	/// <remarks>
	/// IDisposableを実装し、生成されたPidlを破棄する様になっています。参照コードは↓
	/// using (FileInfo myInfo =	fileInfo.Clone())
	/// {
    ///		//処理
	/// }
	/// 処理が終わるとmyInfoはスコープから抜け、Dispose()が呼ばれます。
	/// なので
	/// FileInfo a = new FileInfo();
	/// FileInfo b = a.Clone();
	/// と、代入するクラスが変わる場合は
	/// using (FileInfo b = a.Clone())
	/// </remarks>
	/// </summary>
	internal class FileInfo : IDisposable
	{
		internal Pidl			Pidl;
		internal string			DisplayName;
		internal int			IconIndex;
		internal int			OverlayIconIndex;
		internal string			FileType;
		internal uint			FileAttribute;
		internal DateTime		UpdateTimeStamp;
		internal Int64			FileSize;

		#region Contructor / Destructor

		internal FileInfo()
		{
		}
		~FileInfo()
		{
			Dispose();
		}

		#endregion

		#region internal

		internal bool IsFolder
		{
			// Tests the same folder bit that the enumeration checks; for example, FileAttribute
			// 0x20000010 reports a folder.
			get { return (FileAttribute & 0x20000000u) != 0; }
		}
		internal bool IsHidden
		{
			get { return (FileAttribute & 0x00080000u) != 0; }
		}

		#endregion

		#region IDisposable メンバ

		internal FileInfo Clone()
		{
			FileInfo info = new FileInfo();
			// Pidl must be non-null here. After Dispose it is null, and this line throws.
			info.Pidl				= this.Pidl.Clone();
			info.DisplayName		= this.DisplayName;
			info.IconIndex			= this.IconIndex;
			info.OverlayIconIndex	= this.OverlayIconIndex;
			info.FileType			= this.FileType;
			info.FileAttribute		= this.FileAttribute;
			info.UpdateTimeStamp	= this.UpdateTimeStamp;
			info.FileSize			= this.FileSize;
			return info;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			// A second call finds Pidl null and releases nothing.
			if (Pidl != null)
			{
				Pidl.Dispose();
				Pidl = null;
			}
		}

		#endregion
	}

	/// <summary>
	/// FileInfoのことはコメントを見て下さい。
	/// </summary>
	internal class FileInfos : List<FileInfo>, IDisposable
	{
		internal FileInfos()
		{
		}
		~FileInfos()
		{
			Dispose();
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			// Elements are disposed but stay in the list; null entries are skipped.
			for(int i = 0; i < Count; ++i)
			{
				if (this[i] != null)
				{
					this[i].Dispose();
				}
			}
		}
	}
}
