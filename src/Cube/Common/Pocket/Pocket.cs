/*
 * Describes one pocket, a labelled place to browse, and builds the list of pockets from the
 * settings file. GetPockets reads numbered "label|path" entries, falls back to a single
 * document-folder pocket when none are usable, then appends fixed pockets chosen by the flag mask,
 * the lock setting and easy mode. For fixed kinds, Path and Pidl resolve the location from system
 * special folders at each access instead of the stored path, which is then empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelbeRo.Common.Shell;

namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// ポケットを表すクラスです。
	/// </summary>
	class Pocket
	{
		/// <summary>
		/// 新規ポケットオブジェクトを生成するコンストラクタです。
		/// </summary>
		/// <param name="kind">ポケットが表す対象の種類。</param>
		/// <param name="label">表示名。</param>
		/// <param name="path">ポケットのパス。</param>
		internal Pocket( PocketKind kind, string label, string path )
		{
			Kind = kind;
			Label = label;
			this.path = path;
		}
		#region *field

		/// <summary>
		/// A raw number cast to SpecialFolder, used for both the path and the PIDL of Network
		/// pockets so the two agree.
		/// </summary>
		const Environment.SpecialFolder NetworkFolder = (Environment.SpecialFolder)18;

		static object syncObject = new object();
		/// <summary>
		/// Null until first read, then cached for the rest of the process; reads go through
		/// syncObject so concurrent first accesses fetch the setting only once.
		/// </summary>
		static bool? pocketLock = null;
		/// <summary>
		/// Returned only for kinds that Path does not resolve itself; the fixed pockets built in
		/// GetPockets pass an empty string here.
		/// </summary>
		string path;
		#endregion

		#region *prop
		/// <summary>
		/// 設定に記されたポケットの施錠状態を取得するプロパティです。
		/// </summary>
		/// <value>施錠状態。true:施錠 false:開錠</value>
		internal static bool PocketLock
		{
			get
			{
				lock ( syncObject )
				{
					if ( pocketLock == null )
					{
						// Any nonzero integer under USER/PocketLock counts as locked; a missing
						// value reads as 0, unlocked.
						pocketLock = Setting.CubeNetIni.ReadInt( "USER", "PocketLock", 0 ) != 0;
					}
					return pocketLock.Value;
				}
			}
		}

		/// <summary>
		/// ポケットの種類を取得するプロパティです。
		/// </summary>
		internal PocketKind Kind { get; private set; }

		/// <summary>
		/// ポケットの表示名を取得するプロパティです。
		/// </summary>
		internal string Label { get; private set; }

		/// <summary>
		/// ポケットのパスを取得するプロパティです。
		/// ポケットで選択した時の挙動を再現します。
		/// </summary>
		internal string Path
		{
			get
			{
				switch ( Kind )
				{
					case PocketKind.Desktop:
						return Environment.GetFolderPath( Environment.SpecialFolder.Desktop );

					case PocketKind.CubeMemo:
						return CubeMemo.Folder;

					case PocketKind.Document:
						return Environment.GetFolderPath( Environment.SpecialFolder.Personal );

					case PocketKind.Computer:
						return Environment.GetFolderPath( Environment.SpecialFolder.MyComputer );

					case PocketKind.Network:
						return Environment.GetFolderPath( NetworkFolder );

					default:
						// Folder, FloppyDisk and any other kind without a case get the stored
						// path, which is empty for the digital-camera pocket.
						return path;
				}
			}
		}

		/// <summary>
		/// ポケットの検索用PIDLを取得するプロパティです。
		/// 
		/// 新規で作成するPIDLの所有権は呼出し側が保持する。
		/// </summary>
		internal Pidl Pidl
		{
			get
			{
				switch ( Kind )
				{
					case PocketKind.Desktop:
						return Pidl.CreateFromSpecialFolder( Environment.SpecialFolder.Desktop );

					case PocketKind.Document:
						return Pidl.CreateFromSpecialFolder( Environment.SpecialFolder.Personal );

					case PocketKind.Computer:
						return Pidl.CreateFromSpecialFolder( Environment.SpecialFolder.MyComputer );

					case PocketKind.Network:
						return Pidl.CreateFromSpecialFolder( NetworkFolder );

					default:
						// CubeMemo and the stored-path kinds come here, so their PIDL is built
						// from the string Path returns, which for CubeMemo is CubeMemo.Folder.
						return Pidl.CreateFromFilePath( Path );
				}
			}
		}
		#endregion

		#region *method
		/// <summary>
		/// 設定からポケットの情報を取得するメソッドです。
		/// </summary>
		/// <param name="flag">取得対象。</param>
		/// <returns>ポケット情報の配列。</returns>
		internal static Pocket[] GetPockets( PocketEnumFlag flag )
		{
			List<Pocket> pockets = new List<Pocket>();

			//通常ポケット
			for ( int i = 0; i < 50; i++ )
			{
				// Keys run Pocket1 to Pocket50, and the first missing or empty key ends the scan,
				// so entries after a gap are never read.
				string str = Setting.CubeNetIni.ReadString( "POCKET", string.Format( "Pocket{0}", i + 1 ), "" );
				if ( str.Length == 0 )
				{
					break;
				}
				string[] parts = str.Split( '|' );
				// An entry with fewer than two parts is skipped without ending the scan; parts
				// after the second are ignored.
				if ( parts.Length >= 2 )
				{
					PocketKind kind = PocketKind.Folder;
					string path = parts[1];
					// Only paths that start with a drive letter and colon are checked; a removable
					// drive turns the pocket into FloppyDisk, and any exception from DriveInfo
					// leaves it a Folder.
					if ( Regex.IsMatch( path, @"^[a-zA-Z]:" ) )
					{
						try
						{
							var drive = new DriveInfo( path );
							if ( drive.DriveType == DriveType.Removable )
							{
								kind = PocketKind.FloppyDisk;
							}
						}
						catch ( Exception )
						{
						}
					}
					pockets.Add( new Pocket( kind, parts[0], path ) );
				}
			}
			//通常ポケットが存在しない場合はマイドキュメントポケットを作成する。
			if ( pockets.Count == 0 )
			{
				pockets.Add( new Pocket( PocketKind.Folder, "ポケット",
					 Environment.GetFolderPath( Environment.SpecialFolder.Personal ) ) );
			}
			//デスクトップ
			if ( !PocketLock && ( flag & PocketEnumFlag.Desktop ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.Desktop, "デスクトップ", "" ) );
			}
			//デジカメ
			if ( ( flag & PocketEnumFlag.DigitalCamera ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.DigitalCamera, "デジカメ", "" ) );
			}
			//キュービック・メモ
			if ( !Setting.EasyMode && ( flag & PocketEnumFlag.CubeMemo ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.CubeMemo, "画面ショット", "" ) );
			}
			//ドキュメント
			if ( !PocketLock && ( flag & PocketEnumFlag.Document ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.Document, "ドキュメント", "" ) );
			}
			//コンピューター
			if ( !PocketLock && ( flag & PocketEnumFlag.Computer ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.Computer, "コンピューター", "" ) );
			}
			//ネットワーク
			if ( !PocketLock && ( flag & PocketEnumFlag.Network ) > 0 )
			{
				pockets.Add( new Pocket( PocketKind.Network, "ネットワーク", "" ) );
			}

			return pockets.ToArray();
		}
		#endregion
	}
}
