/*・Cube標準の保存/開くダイアログ*/
/*・プラットフォーム：CubeLeaflet*/
/*・グループ：共通*/
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Win32;
using TelbeRo.Common;
using TelbeRo.Common.Shell;
using TelbeRo.Common.Forms;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// Cubeのファイルダイアログ　※テンプレートは使わないと仕様で決定
	/// </summary>
	public class CubeFileDialog : Form
	{
		#region 型定義

		/// <summary>
		/// ダイアログの動作モード
		/// </summary>
		internal enum DlgMode
		{
			/// <summary>
			/// Open is 0, the default value of the dlgMode field, so a dialog whose FileDlgMode is
			/// never assigned, as from CreateOpenFileDialog, works in open mode.
			/// </summary>
			Open = 0,		/// 開くモード
			Save = 1,		/// 保存モード
		}
		/// <summary>
		///  サムネイルサイズ
		/// </summary>
		private enum ThumbnailSize
		{
			/// <summary>小サイズの幅</summary>
			SmallWidth = 90,
			/// <summary>小サイズの高さ</summary>
			SmallHeight = 64,
			/// <summary>中サイズの幅</summary>
			MidWidth = 120,
			/// <summary>中サイズの高さ</summary>
			MidHeight = 96,
			/// <summary>大サイズの幅</summary>
			LargeWidth = 150,
			/// <summary>大サイズの高さ</summary>
			LargeHeight = 128
		}
		/// <summary>
		/// アイコンサイズ
		/// </summary>
		private enum ItemSize
		{
			/// <summary>小サイズの幅</summary>
			Small = 100,
			/// <summary>中サイズの幅</summary>
			Mid = 130,
			/// <summary>大サイズの幅</summary>
			Large = 160
		}
		/// <summary>
		/// ポケットのアイコン番号
		/// </summary>
		private enum PocketIconIndex
		{
			/// <summary>Pocket</summary>
			Pocket, 
			/// <summary>デスクトップ</summary>
			Desktop, 
			/// <summary>ドキュメント</summary>
			Document, 
			/// <summary>コンピュータ</summary>
			Computer,
			/// <summary>ネットワーク</summary>
			Network
		}
		
		/// <summary>
		/// フィルタ情報
		/// </summary>
		private struct FilterInfo
		{
			/// <summary>フィルター名</summary>
			internal string filterName;
			/// <summary>拡張子リスト</summary>
			internal HashSet<string> extensionList;
		}
		#endregion


		/// <summary>FilterComboに登録されているフィルタリスト</summary>
		private List<FilterInfo> filterInfoList = new List<FilterInfo>();
		/// <summary>ツリー内のデスクトップポケットのインデックス</summary>
		private int pocketDesktopIndex = -1;
		/// <summary>ツリー内のコンピュータポケットのインデックス</summary>
		private int pocketMyComputerIndex = -1;
		/// <summary>ファイル名返していかを保持する変数</summary>
		private string currentFileName = "";
		/// <summary>リストビューで選択されたファイル名を保持する変数</summary>
		private string selectFileName = "";
		/// <summary>
		/// ファイルダイアログの動作モード
		/// </summary>
		private DlgMode dlgMode;
		/// <summary>
		/// ポケットのパス配列
		/// </summary>
		private Pocket[] pocketArray;
		/// <summary>
		/// ファイルフィルタの初期インデックス
		/// </summary>
		private int filterIndex;
		/// <summary>
		/// 拡張子表タス
		/// </summary>
		private bool hideFileExt = true;
		/// <summary>
		/// ポケット内に制限する
		/// </summary>
		private bool pocketLock;
		/// <summary>
		/// true:プログラムによってファイル名入力欄にテキストが表示される
		/// </summary>
		private bool autoInput;
		/// <summary>
		/// 連番を使用する
		/// </summary>
		private bool usesSequentialNumber;
		/// <summary>
		/// ダイアログ下部に追加するカスタムコントロールのリスト
		/// </summary>
		private List<Control> ctrlList = new List<Control>();
		/// <summary>
		/// 処理に遅延を加えるためのタイマ
		/// </summary>
		private Timer delayTimer;
		/// <summary>
		/// ポケットツリーのアフターセレクト処理を無視(ループ防止)
		/// </summary>
		private bool ignorePocketAfterSelect;
		/// <summary>
		/// ファイル監視の無視するパス
		/// </summary>
		private string ignorePath = "";
		/// <summary>
		/// 遅延処理するファイル変更イベント
		/// </summary>
		private List<FileSystemEventArgs> fileSystemEvents = new List<FileSystemEventArgs>();
		/// <summary>
		/// ツリービュー選択初期化中
		/// </summary>
		private bool initializingTreeSelection = true;
		
		/// <summary>コンストラクタ</summary>
		internal CubeFileDialog()
		{
			// Designer setup must run first, because every following step and all the handlers use
			// the controls it creates.
			InitializeComponent();
			//　ツールストリップがちょっと金太郎飴状態になるので
			splitContainer1.Top = toolStrip.Bottom;
			// The pocket restriction is read once here and stays fixed for this dialog; the start
			// folder, navigation and the up button all consult this copy.
			pocketLock = Pocket.PocketLock;
			RegistryKey rkey = null;
			try
			{
				// Reads the shell setting for hiding known extensions; hideFileExt keeps its
				// default of true when the key or the value is absent.
				rkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced", false);
				if (rkey != null)
				{
					object ret = rkey.GetValue("HideFileExt");
					if (ret != null)
					{
						// The value is expected to be a DWORD; any other registry type makes this
						// cast throw, the catch shows a warning, and hideFileExt stays true.
						int val = (int)ret;
						// Only 1 hides extensions; 0 or any other number makes the name box and
						// renames work with full file names.
						hideFileExt = (val == 1) ? true : false;
					}

					rkey.Close();
				}
			}
			catch (Exception ex)
			{
				MsgBox.Warning(ex.Message);
			}
			finally
			{
				if (rkey != null)
					rkey.Close();
			}

			// The order of this array fixes the order of the tree nodes, so a node's Index doubles
			// as its index here; pocketArray[0] is also the fallback start folder in
			// InitFileListView.
			pocketArray  = Pocket.GetPockets(PocketEnumFlag.Desktop | PocketEnumFlag.Document | PocketEnumFlag.Computer
												| PocketEnumFlag.Network);

		}

		/// <summary>
		/// ファイル

		/// The file name selected in a file dialog box.
		/// </summary>
		internal string FileName
		{
			// After OK this holds the full target path built by FixesFileSelection; a user edit in
			// the name box clears it to empty.
			get { return currentFileName; }
			set
			{
				// A rooted value is split into folder and name. Example with hidden extensions:
				// "C:\work\a.txt" gives InitialDirectory "C:\work" and currentFileName "a"; an
				// existing folder such as "C:\work" only sets InitialDirectory and leaves the name
				// as it was.
				if(Path.IsPathRooted(value))
				{
					// フルパスが指定されていたら
					if(Directory.Exists(value))
					{
						InitialDirectory = value;
					}
					else
					{
						InitialDirectory = Path.GetDirectoryName(value);
						if(hideFileExt)
							currentFileName = Path.GetFileNameWithoutExtension(value);
						else
							currentFileName = Path.GetFileName(value);
					}
				}
				else
				{
					// A relative name is stored only when it has no invalid file name characters;
					// a rejected value is dropped without a message and the previous name stays.
					if(!IsInvalidFileName(value, false))
						currentFileName = value;
				}
			}
		}

		/// <summary>
		/// ファイルダイアログの初期バス
		/// </summary>
		internal string InitialDirectory
		{
			// Can be replaced during Load: by the first pocket's path when it is empty, or outside
			// every pocket under the lock, and by the Personal folder when it does not exist.
			get;
			set;
		}
		
		/// <summary>
		/// ファイルダイアログの動作モード

		/// Gets or sets the mode of a file dialog box.
		/// </summary>
		internal DlgMode FileDlgMode
		{
			get { return dlgMode; }
			set { dlgMode = value; }
		}
		
		/// <summary>
		/// ファイルフィルタを文字列でセットする
		/// filter文字列はC#のファイルダイアログと同じ形式とする
		/// </summary>
		internal string Filter
		{
			set
			{
				// Filter文字列を作成する
				filterInfoList.Clear();
				
				// The list was cleared just above, so the last Filter assigned wins; it reaches
				// the combo only when InitFilterCombo runs during Load.
				string filterStr = value;
				
				// フィルタ単位で区切る
				string[] filterArray = filterStr.Split('|');

				// Parts are read in pairs, name at i and patterns at i + 1, so the string must
				// have an even number of '|' separated parts.
				for (int i = 0; i < filterArray.Length; i += 2)
				{
					FilterInfo info = new FilterInfo();
					// フィルタ名
					info.filterName = filterArray[i];
					// A fresh set per entry; the first element taken from it later serves as the
					// default extension for that entry.
					info.extensionList = new HashSet<string>();
					
					// 拡張子名
					string extentionsStr = filterArray[i + 1];
					string[] extentionArray = extentionsStr.Split(';');
					
					// 拡張子リストを作る
					bool isNoCase = false;
					foreach (string es in extentionArray)
					{
						// 拡張子部分切り出し
						string str = es;
						// Text before the first dot is cut off, so "*.txt" becomes ".txt"; a
						// pattern that starts with a dot is kept as is, and one with no dot, such
						// as "txt", is kept whole.
						int dot = str.IndexOf('.');
						if (dot > 0)
							str = str.Remove(0, dot);
						else if(dot < -1)
							continue;
						
						// ワイルドカードがあったら最後まで文字が一致していればよしとする
						int wildCardIndex = str.IndexOf('*');
						// Example "*.txt;*.*": ".txt" is added, then ".*" contains '*' and ends
						// the loop, so later patterns of this entry are not read.
						if (wildCardIndex != -1)
						{
							// ワイルドカードが指定されていたら拡張子の一致判断はしない
							isNoCase = true;
							break;
						}
							
						// リストに追加
						info.extensionList.Add(str);
					}

					if (isNoCase)
					{
						// ワイルドカードはすべて一致するとみなす
						if (info.extensionList != null)
							info.extensionList.Clear();
						// A null set marks "all files": the list view receives null, and every
						// place that appends a default extension checks for null and skips.
						info.extensionList = null;
					}

					// Entries are appended in filter order, so a position here equals the item
					// index in FilterCombo, which every lookup by SelectedIndex depends on.
					filterInfoList.Add(info);
				}
			}
		}

		/// <summary>
		///初期表示のファイルフィルタ
		/// </summary>
		internal int FilterIndex
		{
			// Read only in InitFilterCombo during Load; -1 leaves no filter selected.
			set { filterIndex = value; }
		}

		/// <summary>
		///ファイル名が存在して、上書き設定に関わらず保存されているとき、連番にする。
		/// </summary>
		internal bool UsesSeauentialNumber
		{
			// When true, InitFileNameTextBox gives the initial save name a two digit suffix.
			set { usesSequentialNumber = value; }
		}

		/// <summary>
		/// When true and Setting.UserName is not empty, InitFileNameTextBox starts from the user
		/// name instead of the given file name.
		/// </summary>
		internal bool PriorUserName
		{
			get;
			set;
		}


		/// <summary>
		/// サムネイル作成処理スタック
		/// </summary>
		internal FileThumbnailers FileThumbnailers
		{
			// Passed straight through to the list view.
			get { return fileListView.Thumbnailers; }
			set { fileListView.Thumbnailers = value; }
		}

		/// <summary>
		/// 上書き確認をしない
		/// </summary>
		internal bool UncheckOverwrite
		{
			// When true, saving onto an existing file skips the overwrite question.
			get;
			set;
		}

		/// <summary>
		/// ファイルダイアログを作成
		/// </summary>
		/// <param name="filter"></param>
		/// <returns></returns>
		internal static CubeFileDialog CreateOpenFileDialog(string filter)
		{
			CubeFileDialog dlg = new CubeFileDialog();
			dlg.Filter = filter;
			return dlg;
		}

		/// <summary>
		/// 新規のファイル保存用ダイアログを作成
		/// </summary>
		/// <returns></returns>
		internal static CubeFileDialog CreateSaveFileDialog(string fullPath, string defaultFileName, string filter)
		{
			// An empty path means a new document with the default name, numbering and the user
			// name preference; otherwise the existing full path sets folder and name, with
			// numbering off.
			if (fullPath.Length == 0)
				return CreateNewSaveFileDialog(defaultFileName, filter);
			else
				return CreateExistSaveFileDialog(fullPath, filter);
		}

		/// <summary>
		/// 新規のファイル保存用ダイアログを作成
		/// </summary>
		/// <returns></returns>
		private static CubeFileDialog CreateNewSaveFileDialog(string defaultFileName, string filter)
		{
			CubeFileDialog dlg = new CubeFileDialog();
			dlg.Text = Extension.Kana("名前を付けて保存", "名前をつけてほぞん");
			dlg.FileDlgMode	= DlgMode.Save;
			dlg.Filter = filter;
			// Goes through the FileName setter, so a rooted default name also sets
			// InitialDirectory.
			dlg.FileName = defaultFileName;
			dlg.UsesSeauentialNumber = true;
			dlg.PriorUserName = true;
		
			return dlg;
		}

		/// <summary>
		/// 既存のファイル保存用ダイアログを作成
		/// </summary>
		/// <returns></returns>
		private static CubeFileDialog CreateExistSaveFileDialog(string fullPath, string filter)
		{
			CubeFileDialog dlg = new CubeFileDialog();
			dlg.Text = Extension.Kana("名前を付けて保存", "名前をつけてほぞん");
			dlg.FileDlgMode = DlgMode.Save;
			dlg.Filter = filter;
			// The rooted path sets InitialDirectory to its folder and keeps the document's own
			// name, since PriorUserName stays false.
			dlg.FileName = fullPath;
			dlg.UsesSeauentialNumber = false;
			return dlg;
		}

		/// <summary>
		/// 入力されたファイル名を確定してダイアログを閉じる
		/// </summary>
		protected void FixesFileSelection()
		{

			// selectedFile comes from the first source that applies: typed text with an extension,
			// the name picked in the list, the initial name in open mode, or in save mode the
			// typed text with the filter's first extension; the plain text is the fallback.
			string selectedFile = "";

			string fileName = FileNameEdit.Text;

			if (fileName == string.Empty)
			{
				MsgBox.Warning(Extension.Kana("ファイルを選択してください。", "ファイルをえらんでください。"));
				return;
			}
			try
			{
				// ファイル名が不正ならキャンセル
				if (IsInvalidFileName(fileName, true))
				{
					return;
				}

				// Example with hidden extensions: clicking "report.txt" shows "report" while
				// selectFileName keeps "report.txt", so the next branch restores the extension.
				// Typing clears selectFileName, so a typed name never falls back to an earlier
				// click.
				if (Path.HasExtension(fileName))
				{
					// ファイル名付き
					selectedFile = fileName;
				}
				else if (Path.HasExtension(selectFileName))
				{
					// パス付き(リストコントロール内から該当)
					selectedFile = selectFileName;
				}
				else if (dlgMode == DlgMode.Open)
				{
					// 指定されたファイルフィルタから拡張子を割り出して名前を補完する
					if (Path.HasExtension(currentFileName))
					{
						// currentFileName survives only while the box was filled by code, so this
						// uses the name given through FileName if the user has not edited it.
						selectedFile = currentFileName;
					}
				}
				else
				{
					// 指定されたファイルフィルタから拡張子を割り出して名前を補完する
					int index = FilterCombo.SelectedIndex;

					// Example: text "memo" with a filter whose set starts with ".txt" becomes
					// "memo.txt"; a wildcard filter (null set) or an empty combo leaves
					// selectedFile empty and the plain text is used.
					if (index != -1 && index < filterInfoList.Count && filterInfoList[index].extensionList != null &&
						filterInfoList[index].extensionList.Count > 0)
					{
						string extension = filterInfoList[index].extensionList.First();
						selectedFile = Path.ChangeExtension(fileName, extension);
					}
				}
				if (selectedFile == string.Empty)
				{
					selectedFile = fileName;
				}
				// Checked again, because the list name or the initial name may differ from the
				// text validated above.
				if (IsInvalidFileName(selectedFile, true))
				{
					return;
				}

				// CurrentDirectory is empty for a location without a file system path, which save
				// mode refuses below.
				string targetFolder = fileListView.CurrentDirectory;
				string targetPath = Path.Combine(targetFolder, selectedFile);
				if (dlgMode == DlgMode.Open)
				{
					// ウィンドウズファイルダイアログだと、許リストにないフォルダを割り出してくれるので、
					// それを再現する(救済措置)
					try
					{
						// Parsing the name through the shell folder of the current location maps
						// names the shell resolves there to a file system path; any failure leaves
						// an empty path, which the existence check then reports.
						using (ShellFolder shellFolder = fileListView.CurrentPidl.CreateShellFolder())
						{
							using (Pidl pidl = shellFolder.ParseDisplayName(selectedFile))
							{
								using (Pidl fullPidl = fileListView.CurrentPidl + pidl)
								{
									targetPath = fullPidl.PathName;
								}
							}
						}
					}
					catch (Exception)		// Catch all
					{
						targetPath = "";
					}
					// Open mode accepts only an existing file; a folder path fails File.Exists too
					// and gets the same message.
					if (!System.IO.File.Exists(targetPath))
					{
						string msg = string.Format("{0}\nファイルが見つかりません。", targetPath);

						MsgBox.Warning(msg);
						return;
					}

					// The open result is the resolved full path, not the typed text.
					currentFileName = targetPath;
				}
				else
				{
					if (targetFolder == string.Empty)
					{
						MsgBox.Warning(Extension.Kana("この場所には保存できません。", "この場所にはほぞんできません。"));
						return;
					}
					// 既に存在するのでアラート
					if (!UncheckOverwrite && System.IO.File.Exists(targetPath))
					{
						string msg = string.Format(Extension.Kana("{0}はすでに存在します。\n上書きしますか？", "{0}と同じファイル名のファイルがあります。\n上書きしますか？"), selectedFile);

						// Button2 (No) is the default, so pressing Enter on the question keeps the
						// existing file.
						if (MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo,
										MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
						{
							// いいえなら終了
							return;
						}
					}

					// Save mode does not require the file to exist; folder plus name becomes the
					// result.
					currentFileName = Path.Combine(targetFolder, selectedFile);
				}

				// DialogResult is set before Close so ShowDialog callers read OK; every earlier
				// return leaves the dialog open for another try.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception)
			{
				// Exceptions from path handling or the shell anywhere above end here with a
				// generic message, and the dialog stays open.
				MsgBox.Warning("ファイル名・パスが無効です");
			}
		}

		/// <summary>
		/// コントロールリストにコントロールを挿入
		/// </summary>
		/// <param name="index"></param>
		/// <param name="ctrl"></param>
		internal void InsertCtrl(int index, Control ctrl)
		{
			// Out of range indexes are clamped: -3 becomes 0, and 10 with two controls becomes 2,
			// an append. Controls must be inserted before Load, since only InitFileDlgLayout
			// places them.
			if (index < 0)
				index = 0;
			if (index > ctrlList.Count)
				index = ctrlList.Count;
			
			ctrlList.Insert(index, ctrl);
		}


		/// <summary>
		/// コントロールリストのコントロールを取得
		/// </summary>
		/// <param name="index"></param>
		internal Control GetCtrl(int index)
		{
			// Returns null for an index outside the list.
			if (index >= 0 && index < ctrlList.Count)
				return ctrlList[index];
			return null;
		}
		#region フォーム・コンポーネント関連
		/// <summary>
		/// フォームのLoadイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileDialog_Load(object sender, EventArgs e)
		{
			// ツールストリップ
			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			toolStrip.Renderer = renderer;

			// サムネイルサイズ
			fileListView.ThumbnailSize = new Size((int)ThumbnailSize.SmallWidth, (int)ThumbnailSize.SmallHeight);

			// ファイルリストビュー
			fileListView.SetIconSpacing(new Size((int)ItemSize.Small, (int)ItemSize.Small));

			// ダイアログのレイアウト設定
			InitFileDlgLayout();

			// Button text, the new folder button and renaming depend on the mode, so FileDlgMode
			// must be set before the form is shown.
			OpenSaveBtn.Text = dlgMode == DlgMode.Open ? Extension.Kana("開く(&O)", "開く") : Extension.Kana("保存(&S)", "ほぞん");
			newFolderToolStripBtn.Visible = dlgMode == DlgMode.Save;
			fileListView.LabelEdit = dlgMode == DlgMode.Save;

			// ポケットツリーを初期化
			InitPocketTree();

			// ファイルフィルタの初期化
			InitFilterCombo();

			// ファイルリストビューの初期化
			InitFileListView();

			// 初期ディレクトリチェック
			if (!Directory.Exists(InitialDirectory))
			{
				// Runs after InitFilterCombo and InitFileListView, so the filter selection is in
				// place and the start folder may already have moved into a pocket; a folder that
				// still does not exist is replaced here, so the remaining steps get a real path.
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				Trace.WriteLine("指定されたディレクトリパスが存在しないので、マイドキュメントを開きます。");
			}
			
			// ファイル名テキストボックスの初期化
			InitFileNameTextBox();
			
			// ツリー選択状態初期化
			InitTreeSelection(InitialDirectory);
			
			// ファイル名テキストボックスフォーカス設定
			FileNameEdit.Focus();
			// Selecting the whole name lets typing replace it, which through TextChanged drops the
			// initial name.
			FileNameEdit.SelectAll();
			
			// 指定ロケーションを開く
			fileListView.OpenFolder(InitialDirectory, false);
			
			// ファイル監視を開始
			StartFileObservation(InitialDirectory);
			
			// アップボタンイネーブルを更新
			UpdateUpButton();
		}

		/// <summary>
		/// ダイアログのレイアウト初期化
		/// </summary>
		private void InitFileDlgLayout()
		{
			// ファイルコントロール(FilterCombo)の下にスペースを空けてカスタムコントロールを配置
			int y = FilterCombo.Bottom;
			foreach (Control ctrl in ctrlList)
			{
				// The gap is the vertical space between the name row and the filter row. Example:
				// FileNameEdit.Bottom 300, FilterCombo.Top 308 and Bottom 329 give gap 8, so a
				// first 40 pixel control spans 337 to 377.
				y += FilterCombo.Top - FileNameEdit.Bottom;
				ctrl.Location = new Point(0, y);
				ctrl.Size = new Size(this.ClientSize.Width, ctrl.Height);

				this.Controls.Add(ctrl);
				y = ctrl.Bottom;
			}
			
			// Continuing the example, the client height becomes 377 + 8 = 385; with no custom
			// controls it is FilterCombo.Bottom plus one gap.
			this.ClientSize = new Size(this.ClientSize.Width, y + FilterCombo.Top - FileNameEdit.Bottom);
			this.MinimumSize = new Size(this.Size.Width, y + FilterCombo.Top - FileNameEdit.Bottom);	// 適切なMinSize

			//
			// コントロールをアンカー
			//
			splitContainer1.Anchor |= AnchorStyles.Bottom;
			// Anchoring to the bottom after the resize keeps the lower rows and custom controls on
			// the lower edge, so resizing the form stretches only the split container.
			FileNameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			FileTypeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			OpenSaveBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			FileNameEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			FilterCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			
			foreach (Control ctrl in ctrlList)
			{
				ctrl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			}
		}

		/// <summary>
		/// ツリー内容を初期化
		/// </summary>
		private void InitPocketTree()
		{
			pocketTreeView.ShowLines = false;
			
			// ポケット
			for (int i = 0; i < pocketArray.Length; i++)
			{
				Pocket pocket = pocketArray[i];
				
				// ポケットエントリ作成
				string key = string.Format("pocket{0}", i);
				// Kinds not listed keep image 0, the first entry of the designer image list.
				int imageIndex = 0;
				
				switch (pocket.Kind)
				{
					case PocketKind.Desktop:
						imageIndex = 1;
						// Node indexes are recorded so InitTreeSelection can tell the desktop and
						// computer pockets apart; both stay -1 when absent.
						pocketDesktopIndex = pocketTreeView.Nodes.Count;
						break;

					case PocketKind.Document:
						imageIndex = 2;
						break;

					case PocketKind.Computer:
						imageIndex = 3;
						pocketMyComputerIndex = pocketTreeView.Nodes.Count;
						break;

					case PocketKind.Network:
						imageIndex = 4;
						break;
				}
				
				// One node per pocket, added in array order to an empty tree, so a node's Index
				// equals its pocketArray index.
				pocketTreeView.Nodes.Add(key, pocket.Label, imageIndex, imageIndex);
			}
		}

		/// <summary>
		/// ツリー選択状態初期化
		/// </summary>
		private void InitTreeSelection(string targetPath)
		{
			// The flag makes pocketTreeView_AfterSelect ignore the selections made below, so
			// setting SelectedNode here opens no folder.
			initializingTreeSelection = true;
			if (string.IsNullOrEmpty(targetPath))
				return;
		
			using (Pidl pidl = Pidl.CreateFromFilePath(targetPath))
			{
				// length holds the largest Pidl BufferSize among matching pockets, so the most
				// specific match wins.
				int length = 0;
				
				// 該当するポケットを選択
				for (int i = 0; i < pocketArray.Length; i++)
				{
					try
					{
						// Example: a target inside the desktop folder can match both the computer
						// and the desktop pockets; a pocket with a larger BufferSize replaces an
						// earlier match. A comparison that throws only skips that pocket.
						if (pidl.IsEqualOrAncestor(pocketArray[i].Pidl) || targetPath.Contains(pocketArray[i].Pidl.PathName))
						{
							if (pocketArray[i].Pidl.BufferSize > length)
							{
								length = pocketArray[i].Pidl.BufferSize;
								pocketTreeView.SelectedNode = pocketTreeView.Nodes[i];
							}
						}
					}
					catch (Exception)		// Catch all
					{
					}
				}
				// The desktop override needs both indexes above 0, so it is skipped when either
				// pocket is missing or sits at node 0; it indexes pocketArray with a node index,
				// relying on the one-to-one order.
				try
				{
					// デスクトップポケットだった場合コンピュータポケットが選択されてしまうことへの対策
					if (pocketMyComputerIndex > 0 && pocketDesktopIndex > 0 && (pocketTreeView.SelectedNode.Index == pocketMyComputerIndex) && targetPath.Contains(pocketArray[pocketDesktopIndex].Pidl.PathName))
						pocketTreeView.SelectedNode = pocketTreeView.Nodes[pocketDesktopIndex];
				}
				catch (Exception) // ポケットツリーに何も選択されていないとき、Null参照が発生するのでキャッチ
				{
				}
			}

			// Cleared at the end, so later clicks and keyboard moves in the tree open folders
			// again.
			initializingTreeSelection = false;
		}

		/// <summary>
		/// ファイルフィルタの初期化
		/// </summary>
		private void InitFilterCombo()
		{
			// With no filters the combo stays empty with SelectedIndex -1, which the callers treat
			// as no extension filtering.
			if (filterInfoList.Count > 0)
			{
				// コンボボックスにファイルフィルタ名を登録
				foreach (FilterInfo info in filterInfoList)
				{
					FilterCombo.Items.Add(info.filterName);
				}
				// -1 leaves nothing selected; any other value out of range, e.g. 5 with two
				// filters, selects the first. Setting SelectedIndex already fires
				// FilterCombo_SelectedIndexChanged here, before the name box is filled.
				if (filterIndex >= -1 && filterIndex < FilterCombo.Items.Count)
					FilterCombo.SelectedIndex = filterIndex;
				else // 明らかな異常値はデフォルト
					FilterCombo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// ファイルリストビューの初期化
		/// </summary>
		private void InitFileListView()
		{
			// リストビュー設定
			fileListView.MultiSelect = false;
			fileListView.HideSelection = false;
			
			int selected = FilterCombo.SelectedIndex;
			if (selected != -1)
				fileListView.ExtensionList = filterInfoList[selected].extensionList;
			
			// Under the lock the start folder must lie in an existing pocket, by id list ancestry
			// or by path text; otherwise the dialog starts in the first pocket.
			if (pocketLock)
			{
				bool contains = false;
				if (!string.IsNullOrEmpty(InitialDirectory))
				{
					using (Pidl pidl = Pidl.CreateFromFilePath(InitialDirectory))
					{
						foreach (Pocket pocket in pocketArray)
						{
							if (Directory.Exists(pocket.Path))
							{
								try
								{
									if (pidl.IsEqualOrAncestor(pocket.Pidl) || InitialDirectory.Contains(pocket.Path))
									{
										contains = true;
										break;
									}
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
				
				if (!contains)
					InitialDirectory = pocketArray[0].Path;
			}
			else
			{
				// Without the lock only an empty start folder is replaced; a nonexistent one is
				// handled afterwards in FileDialog_Load.
				if (string.IsNullOrEmpty(InitialDirectory))
					InitialDirectory = pocketArray[0].Path;
			}
		}

		/// <summary>
		/// ファイル名テキストボックスの初期化
		/// </summary>
		private void InitFileNameTextBox()
		{
			// Starts from the name set through FileName, which is "" when none was given.
			string initFileName = currentFileName;
			
			// 優先的にユーザー名を適応する
			if (PriorUserName && !string.IsNullOrEmpty(Setting.UserName))
				initFileName = Setting.UserName;

			// 保存モードの場合連番を付与する機能
			if (dlgMode == DlgMode.Save)
			{
				string extension = "";
				
				// 連番を付与
				if (!Path.HasExtension(initFileName))
				{
					// This local shadows the filterIndex field and reads the combo's actual
					// selection.
					int filterIndex = FilterCombo.SelectedIndex;
					if (filterIndex >= 0 && filterIndex < filterInfoList.Count && 
						filterInfoList[filterIndex].extensionList != null && 
						filterInfoList[filterIndex].extensionList.Count > 0)
					{
						extension = filterInfoList[filterIndex].extensionList.First();
						if (!string.IsNullOrEmpty(initFileName))
							initFileName = Path.ChangeExtension(initFileName, extension);
					}
				}

				// Example: name "memo", extension ".txt" and memo01.txt present in
				// InitialDirectory: memo01.txt is tried, then memo02.txt is taken. "d2" gives two
				// digits up to 99, then 100 and on; an empty name with ".txt" yields "01.txt".
				if (usesSequentialNumber) // 連番を使用
				{
					string ext2 = Path.GetExtension(initFileName);
					if (string.IsNullOrEmpty(ext2))
						ext2 = extension;
					string name = Path.GetFileNameWithoutExtension(initFileName);
					int number = 1;
					while (true)
					{
						string newFileName = name + number.ToString("d2") + ext2;
						string newFile = Path.Combine(InitialDirectory, newFileName);
						if (!System.IO.File.Exists(newFile))
						{
							initFileName = newFileName;
							break;
						}

						number++;
					}
				}
			}

			// テキストボックスの初期化
			autoInput = true;
			// autoInput brackets the assignment so FileNameEdit_TextChanged keeps currentFileName;
			// with hidden extensions the box shows "memo02", and FixesFileSelection adds the
			// extension back in save mode.
			FileNameEdit.Text = hideFileExt ? Path.GetFileNameWithoutExtension(initFileName) : initFileName;
			autoInput = false;
		}

		/// <summary>
		/// ファイルリストビュー内クリック時
		/// ※MouseDoubleClickより先に処理される
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileListView_MouseClick(object sender, MouseEventArgs e)
		{
		}
		
		/// <summary>
		/// ファイルリストビュー内でアイテムが選択された時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty selection, such as after a click on blank space, leaves the name box as it
			// is.
			if (fileListView.SelectedItems.Count == 0)
				return;
			
			// Folders and shortcuts do not change the name box; folders are entered by double
			// click or the open button.
			if (!fileListView.IsSelectedFolder)
			{
				// ファイル名テキストボックスに選択されたファイル名を登録
				string fullpath = fileListView.SelectedFilePath[0];
				if (fullpath == string.Empty)
					return;
				
				string ext = Path.GetExtension(fullpath);
				if (string.Compare(ext, ".lnk", true) == 0)
				{
					// ショートカットファイル
					return;
				}
				
				// Only the bare file name is kept; FixesFileSelection combines it with the list's
				// current folder.
				selectFileName = Path.GetFileName(fullpath);
				
				// Marked as program input so TextChanged does not clear selectFileName right after
				// it was set.
				autoInput = true;
				FileNameEdit.Text = hideFileExt ? 
					Path.GetFileNameWithoutExtension(selectFileName) : selectFileName;
				autoInput = false;
			}

		}

		/// <summary>
		/// ファイルリストビュー内ダブルクリック時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (fileListView.SelectedItems.Count == 0)
				return;
			
			//パスの入力を実装したため、ダイアログ表示は行わない。
			if (SelectedItemOpen() == true)
					return;
			// Reached for a file item, when SelectedItemOpen returned false; the name is confirmed
			// as if the button were pressed.
			FixesFileSelection();
		}

		/// <summary>
		/// 開くボタンのClickイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenSaveBtn_Click(object sender, EventArgs e)
		{
			//リストビューのアイテムが選択されていないとき
			if (fileListView.SelectedItems.Count == 0)
			{
				// ファイル名テキストボックスの指定された名前に対して入力された値がフォルダだった場合
				// フォルダa\*を開いた状態でAに入力してOKを押した時の処理
				if (FileNameEdit.Text != string.Empty)
				{
					// Typing a folder name and pressing the button enters that folder. Each pass
					// searches from i and then jumps past the found item, so every item with this
					// text is visited until a folder matches or no match is left.
					for (int i = 0; i < fileListView.Items.Count; i++)
					{
						// 指定したファイル名のアイテムを検索
						ListViewItem item = fileListView.FindItemWithText(FileNameEdit.Text, false, i, false);
						// No further match: fall through and confirm the text as a file name.
						if (item == null)
							break;
						FileListViewItemInfo	info	= item.Tag as FileListViewItemInfo;
						if (info.FileInfo.IsFolder && fileListView.CurrentPidl != null)
						{
							try
							{
								StopFileObservation();
								fileSystemEvents.Clear();
								// Stopping the watcher and clearing queued events before changing
								// folder keeps changes from the old folder out of the new list;
								// every navigation uses this same stop, clear, open, start, update
								// sequence.
								fileListView.OpenFolder(fileListView.CurrentPidl + info.FileInfo.Pidl, false);
								StartFileObservation(fileListView.CurrentDirectory);
								UpdateUpButton();
							}
							catch (Exception)
							{
								break;
							}
							return;
						}
						i = item.Index;
					}
				}
			}
			else
			{
				// A selected folder or folder target is entered; a plain file falls through and is
				// confirmed.
				if (SelectedItemOpen())
					return;
			}
			FixesFileSelection();
		}
		#endregion

		/// <summary>
		/// リストビューの選択アイテムから値を取得して開く
		/// </summary>
		private bool SelectedItemOpen()
		{		
			string fullPath;
			Pidl dirPidl;

			// Fills fullPath and dirPidl for the selection; a non-null dirPidl on an item that is
			// not a folder marks an item that leads to a folder.
			fileListView.GetSelectedItemOpenPath(out fullPath, out dirPidl);

			// フォルダの時
			if (fileListView.IsSelectedFolder)
			{
				// フォルダを開く
				StopFileObservation();
				fileSystemEvents.Clear();
				fileListView.OpenFolder(dirPidl, false);
				StartFileObservation(fileListView.CurrentDirectory);
				UpdateUpButton();
				// True tells callers the action was navigation, so no file is confirmed.
				return true;
			}
			else //相対パスの時
			{
				// フォルダへのパスの時
				if (dirPidl != null)
				{
					// ポケット制限がなかったら
					if (!pocketLock)
					{
						// フォルダを開く
						StopFileObservation();
						fileSystemEvents.Clear();
						fileListView.OpenFolder(dirPidl, false);
						
						StartFileObservation(fileListView.CurrentDirectory);
						UpdateUpButton();
					}
					else
					{
						// ポケットロックがあったら開く対象がポケット内かチェック

						if (string.IsNullOrEmpty(fullPath))
						{
							// An empty fullPath cannot be checked against the pockets, so under
							// the lock it is refused.
							MsgBox.Warning(Extension.Kana("ポケット外への移動は禁止されています。", "ポケット外にいどうすることはできません。"));
						}
						else
						{
							// 指定されたパスがポケット外ならエラー
							bool contains = false;
							// The separator is appended before the prefix test, so pocket
							// "C:\Data" matches "C:\Data\sub" but not "C:\Data2"; case is ignored.
							foreach (Pocket pocket in pocketArray)
							{
								// ポケットパス
								string path = pocket.Path;
								// 指定されたパスがポケットそのものかその配下なら
								if (string.Equals(fullPath, path, StringComparison.OrdinalIgnoreCase) ||
									fullPath.StartsWith(path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
								{
									contains = true;
									break;
								}
							}

							if (contains)
							{
								// フォルダを開く
								StopFileObservation();
								fileSystemEvents.Clear();
								fileListView.OpenFolder(fullPath, false);
								StartFileObservation(fileListView.CurrentDirectory);
								UpdateUpButton();
							}
							else
							{
								MsgBox.Warning(Extension.Kana("ポケット外への移動は禁止されています。", "ポケット外にいどうすることはできません。"));
							}

						}
					}
					// True even when navigation was refused, so the caller does not treat the item
					// as a file to confirm.
					return true;
				}
			}
			// A file item without a folder target; callers go on to FixesFileSelection.
			return false;
		}

		/// <summary>
		/// ポケットツリー内でノードが選択されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pocketTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// ツリー選択状態の初期化中は無視
			if (initializingTreeSelection)
				return;
			
			// マウスでノードを選択した時はイベントハンドラを無視
			if (!ignorePocketAfterSelect)
			{
				// Reached for keyboard and programmatic selection changes; for a click,
				// NodeMouseClick has already opened the folder.
				TreeNode node = pocketTreeView.SelectedNode;
				if (node != null)
				{
					// Node indexes map one-to-one to pocketArray, so this bound guards the lookup
					// below.
					if (node.Index < pocketArray.Length)
					{
						StopFileObservation();
						// ポケット選択
						try
						{
							// A clone, not the pocket's own Pidl, is passed to OpenFolder.
							Pidl dirPidl = pocketArray[node.Index].Pidl.Clone();
							fileSystemEvents.Clear();
							
							// フォルダを開く
							fileListView.OpenFolder(dirPidl, false);
							
							StartFileObservation(fileListView.CurrentDirectory);
						}
						catch (Exception)
						{
							// Any failure while opening resets the list control instead of showing
							// an error; the watcher stays stopped.
							fileListView.ResetControl(true);
						}
						// アップボタンイネーブルを更新
						UpdateUpButton();
					}
				}
			}
			// Cleared after each handled event, so the flag set by one click swallows only the
			// AfterSelect that click causes.
			ignorePocketAfterSelect = false;
		}

		/// <summary>
		/// ポケットツリー内でノードがクリックされたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pocketTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// コントロール上でイベントが発生するまで残り2つのイベントが実行される
			// 1, MouseDoubleClick(マウスが上にある状態でダブルクリックをする) 2, AfterSelect(クリックした瞬間以外にも実行される)
			
			TreeNode node = e.Node;
			if (node != null)
			{
				//AfterSelect防止処理
				if (pocketTreeView.SelectedNode != node)
					ignorePocketAfterSelect = true;
				
				// The flag above is set only when the node changes, because assigning the node
				// already selected raises no AfterSelect, and a leftover flag would swallow the
				// next keyboard selection.
				pocketTreeView.SelectedNode = node;
				
				try
				{
					// ポケットフォルダを開く
					Pidl dirPidl = pocketArray[node.Index].Pidl.Clone();
					
					// Clicking the selected pocket after moving into a subfolder returns to the
					// pocket root; the folder is reopened only when the != comparison with
					// CurrentPidl reports a difference.
					if (dirPidl != fileListView.CurrentPidl)
					{
						StopFileObservation();
						fileSystemEvents.Clear();
						fileListView.OpenFolder(dirPidl, false);
						StartFileObservation(fileListView.CurrentDirectory);
					}
				}
				catch (Exception)
				{
					// ドキュメントフォルダの再作成・リネーム時を想定して例外処理を記述
					StopFileObservation();
					fileListView.ResetControl(true);
				}
				
				// アップボタンイネーブルを更新
				UpdateUpButton();
			}
		}

		/// <summary>
		/// ファイルフィルタComboBoxの選択インデックスが変わったとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FilterCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = FilterCombo.SelectedIndex;
			
			// リストビューフィルタリング
			if (index >= 0 && index < filterInfoList.Count)
			{
				// A null set shows all files.
				fileListView.RefineExtension(filterInfoList[index].extensionList);
				
				try
				{
					// ファイル名テキストボックスをflelterCombo依存
					if (hideFileExt)
					{
						// With hidden extensions the box never shows one, so a typed extension is
						// removed; in save mode FixesFileSelection adds the filter's extension
						// later.
						autoInput = true;
						FileNameEdit.Text = Path.GetFileNameWithoutExtension(FileNameEdit.Text);
						autoInput = false;
					}
					else if (dlgMode == DlgMode.Save)
					{
						// Example with extensions shown: "memo.txt" and a filter starting with
						// ".csv" becomes "memo.csv"; a wildcard filter leaves the text alone.
						int filterIndex = FilterCombo.SelectedIndex;
						if (filterIndex >= 0 && filterIndex < filterInfoList.Count && 
							filterInfoList[filterIndex].extensionList != null && 
							filterInfoList[filterIndex].extensionList.Count > 0)
						{
							string extension = filterInfoList[filterIndex].extensionList.First();
							string newname = Path.ChangeExtension(FileNameEdit.Text, extension);
							autoInput = true;
							FileNameEdit.Text = newname;
							autoInput = false;
						}
					}
				}
				catch (Exception)
				{}
			}
		}

		/// <summary>
		/// ファイル名テキストボックスの内容が変わったとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileNameEdit_TextChanged(object sender, EventArgs e)
		{
			// A user edit drops both remembered names and the list selection, so
			// FixesFileSelection then relies on the typed text alone. Deselecting raises
			// SelectedIndexChanged, which returns at once because nothing is selected.
			if (!autoInput)
			{
				currentFileName = "";
				selectFileName = "";
				
				// ファイルリストビュー内選択アイテムを消す
				if (fileListView.SelectedItems.Count > 0)
				{
					foreach (ListViewItem item in fileListView.SelectedItems)
						item.Selected = false;
				}
			}

			autoInput = false;
		}

		/// <summary>
		/// 親フォルダボタンClickイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toUpToolBtn_Click(object sender, EventArgs e)
		{
			try
			{
				if (fileListView.CurrentPidl != null)
				{
					// A null parent means the top of the hierarchy, and nothing happens; errors
					// are ignored.
					Pidl parentPidl = fileListView.CurrentPidl.ParentPidl;
					
					// 先頭フォルダであればフォルダを開かない
					if (parentPidl != null)
					{
						// ファイル変更監視中止
						StopFileObservation();
						// イベントコンテナ初期化
						fileSystemEvents.Clear();
						
						// フォルダを開く
						fileListView.OpenFolder(parentPidl, false);
						
						// ファイル変更監視開始
						StartFileObservation(fileListView.CurrentDirectory);
						UpdateUpButton();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 親フォルダボタンのイネーブル状態を更新
		/// </summary>
		private void UpdateUpButton()
		{
			// ツールバー親フォルダボタンを選択状態によってイネーブル状態を変更
			
			// 大元のディレクトリなら取得できないので、いきなりfalse
			if (fileListView.CurrentPidl == null)
			{
				toUpToolBtn.Enabled = false;
				return;
			}
			
			// Disposed at the end of the block; the test is made on the folder the button would
			// open, not the current one.
			using (Pidl parentPidl = fileListView.CurrentPidl.ParentPidl)
			{
				// ポケットロックがあるかどうか
				if (pocketLock)
				{
					// 	現在の場所がポケットフォルダの内、外かを判断する

					string path = parentPidl != null ? parentPidl.PathName : null;
					// A parent without a file system path lies outside every pocket.
					if (string.IsNullOrEmpty(path))
					{
						toUpToolBtn.Enabled = false;
						return;
					}
					
					// Example with pocket "C:\Data": in "C:\Data\sub" the parent equals the pocket
					// and the button is on; in "C:\Data" itself the parent "C:\" matches no pocket
					// and the button is off.
					foreach (Pocket pocket in pocketArray)
					{
						string pocketPath = pocket.Path;
						
						// The parent must be the pocket folder itself or lie below it.
						if (string.Equals(path, pocketPath, StringComparison.OrdinalIgnoreCase) ||
							path.StartsWith(pocketPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
						{
							// ポケット内ならイネーブル
							toUpToolBtn.Enabled = true;
							return;
						}
					}

					// ポケット外ならディセーブル
					toUpToolBtn.Enabled = false;
				}
				else
				{
					// ポケットがなければとりあえずすべてTrue
					toUpToolBtn.Enabled = parentPidl != null;
				}

			}
		}
		
		/// <summary>
		/// 全てのViewメニューからExceptの項目を外す
		/// </summary>
		private void ChangeThumbnailSize(ToolStripMenuItem checkedToolStrip, Size thumbnailSize,
			int itemSize)
		{
			// サムネイルサイズ
			fileListView.ThumbnailSize = thumbnailSize;

			// アイコン表示スペース
			fileListView.SetIconSpacing(new Size(itemSize, itemSize));
			
			// ほかのチェックを外す
			foreach (ToolStripMenuItem strip in ((ToolStripDropDownButton)toolStrip.Items["viewToolStripDropDownBtn"]).DropDownItems)
			{
				// Unchecking runs the other items' CheckedChanged handlers, which act only on
				// becoming checked and so change nothing.
				if (strip != checkedToolStrip)
					strip.Checked = false;
			}
		}
		
		/// <summary>
		/// 大サイズ表示メニューのチェック状態が変更されたとき
		/// 小サイズと中サイズを除外する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void largeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			// Only the change to checked resizes; with CheckOnClick, clicking the checked item
			// unchecks it and leaves the size as it was.
			if (largeToolStripMenuItem.Checked)
			{
				ChangeThumbnailSize(largeToolStripMenuItem,
					new Size((int)ThumbnailSize.LargeWidth, (int)ThumbnailSize.LargeHeight), (int)ItemSize.Large);
			}
		}

		/// <summary>
		/// 中サイズ表示メニューのチェック状態が変更されたとき
		/// 小サイズと大サイズを除外する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void middleToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (midToolStripMenuItem.Checked)
			{
				ChangeThumbnailSize(midToolStripMenuItem,
					new Size((int)ThumbnailSize.MidWidth, (int)ThumbnailSize.MidHeight), (int)ItemSize.Mid);
			}
		}

		/// <summary>
		/// 小サイズ表示メニューのチェック状態が変更されたとき
		/// 中サイズと大サイズを除外する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void smallToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			if (smallToolStripMenuItem.Checked)
			{
				ChangeThumbnailSize(smallToolStripMenuItem,
					new Size((int)ThumbnailSize.SmallWidth, (int)ThumbnailSize.SmallHeight), (int)ItemSize.Small);
			}
		}

		/// <summary>
		/// 新規フォルダツールボタンのClickイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void newFolderToolStripBtn_Click(object sender, EventArgs e)
		{
			// Without a file system folder there is nowhere to create one.
			if (string.IsNullOrEmpty(fileListView.CurrentDirectory))
			{
				MsgBox.Warning(Extension.Kana("ここにフォルダーを作成することはできません。", "ここにフォルダーをつくることはできません。"));
				return;
			}

			// 新規フォルダ作成
			CreateNewFolder();
		}
		
		/// <summary>
		/// 新規フォルダの作成
		/// </summary>
		internal void CreateNewFolder()
		{
			// Candidates are the base name, then the same with a full width "（2）", "（3）" and so
			// on, until no folder of that name exists.
			string name = "新しいフォルダー";
			string path = Path.Combine(fileListView.CurrentDirectory, name);
			
			// 名前の候補に被りがあったら連番
			int count = 2;
			while (Directory.Exists(path))
			{
				name = string.Format("新しいフォルダー（{0}）", count);
				path = Path.Combine(fileListView.CurrentDirectory, name);
				count++;
			}

			try
			{
				// 更新抑制キーを設定
				ignorePath = path;
				
				// ignorePath was set before creating so the watcher's event for the new folder is
				// dropped in FolderStateChanged and the item is added directly below; on failure
				// the key is cleared so it cannot swallow an unrelated event.
				Directory.CreateDirectory(path);
			}
			catch (Exception ex)
			{
				// 更新抑制キーを破棄
				ignorePath = "";
				MsgBox.Warning(ex.Message);
				return;
			}

			// フォルダを追加
			ListViewItem item = fileListView.AddNewItem(path, name);
			// BeginEdit starts an in-place rename, which fileListView_AfterLabelEdit then carries
			// out.
			if (item != null)
			{
				// エディット状態へ遷移
				item.BeginEdit();
			}
		}

		/// <summary>
		/// ファイルリストビュー内ラベル編集後
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Renaming needs a real folder path to build the new name.
			if (string.IsNullOrEmpty(fileListView.CurrentDirectory))
			{
				MsgBox.Warning(Extension.Kana("名前を変更することはできません。", "名前を変えることはできません。"));
				e.CancelEdit = true;
				return;
			}

			// A null or empty label, as after a cancelled edit, changes nothing.
			if (string.IsNullOrEmpty(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			
			FileListViewItemInfo info = (FileListViewItemInfo)fileListView.Items[e.Item].Tag;
			try
			{
				if (info.FileInfo.IsFolder)
				{
					// ファイル名が不正ならキャンセル
					if (IsInvalidFileName(e.Label, true))
					{
						ignorePath = "";
						e.CancelEdit = true;
						return;
					}
					string renamedPath = Path.Combine(fileListView.CurrentDirectory, e.Label);
					
					// リネームすべきか
					if (!NeedsRename(info.FileInfo.DisplayName, e.Label, renamedPath))
					{
						e.CancelEdit = true;
						return;
					}
					
					// 更新抑制キーを設定
					ignorePath = renamedPath;
												
					// リネーム処理
					using (ShellFolder folder = fileListView.CurrentPidl.CreateShellFolder())
					{
						// The shell rename returns the new id list; the old one is disposed and
						// replaced so the item keeps a valid id list and its shown name matches.
						Pidl newPidl = folder.Rename(this.Handle, info.FileInfo.Pidl.MyPidl, e.Label);
						info.FileInfo.Pidl.Dispose();
						info.FileInfo.Pidl = newPidl;
						info.FileInfo.DisplayName = e.Label;
					}
				}
				else
				{
					using (ShellFolder folder = fileListView.CurrentPidl.CreateShellFolder())
					{
						using (Pidl resultPidl = fileListView.CurrentPidl + info.FileInfo.Pidl)
						{
							// Example with hidden extensions: renaming "a.txt" to "b" checks and
							// tracks "b.txt", so the old extension is kept; a ".lnk" keeps its
							// extension the same way.
							string ext = Path.GetExtension(resultPidl.PathName);
							string newLabel = e.Label;
							
							// 拡張子非表示の時
							if (hideFileExt || string.Compare(ext, ".lnk", true) == 0)
							{
								// ラベルをリネーム前の拡張子に合わせる。
								// (リネム後拡張子が変更されていた場合拡張子を元に戻す)
								newLabel += ext;
							}
	
							// リネームされたパス
							string renamedPath = Path.Combine(fileListView.CurrentDirectory, newLabel);
							
							// リネームすべきか
							if (!NeedsRename(info.FileInfo.DisplayName, e.Label, renamedPath))
							{
								e.CancelEdit = true;
								return;
							}

							// リネーム前の名前
							string oldName = Path.GetFileName(resultPidl.PathName);
							
							// リネーム処理
							folder.Rename(this.Handle, info.FileInfo.Pidl.MyPidl, e.Label);
							
							// 更新抑制キーを設定
							ignorePath = renamedPath;

							// Explorer Ver.8.0.6001.18702以上にて発生
							// システムリネーム後に直でファイルが読み込まれ、そのあとに更新声が来るため更新する
							
							fileListView.RenameItem(oldName, Path.GetFileName(renamedPath), renamedPath);

							// A missing id list after the update counts as failure and cancels the
							// label edit.
							if (info.FileInfo.Pidl == null)
							{
								e.CancelEdit = true;
								return;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure clears the key so it cannot hide a later unrelated change, and the
				// old label stays.
				ignorePath = "";
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// リネームの必要性を判断
		/// </summary>
		private bool NeedsRename(string oldLabel, string newLabel, string renamedPath)
		{
			// 更新法を確認

			// 上書きされそうな、フォルダとファイルを区別
			bool isDirectory = Directory.Exists(renamedPath);
			// On a case-insensitive file system a target differing only in case finds the item
			// itself, which is why case-only changes are allowed below.
			bool isFile      = System.IO.File.Exists(renamedPath);

			// 同じファイル、もしくはフォルダが存在する
			if (isDirectory || isFile)
			{
				// Example: "report" to "report" returns false; "report" to "Report" returns true;
				// "report" to "memo" while memo exists warns and returns false.
				if (string.Compare(oldLabel, newLabel, false) == 0) // 変化なし
				{
					return false;
				}
				if (string.Compare(oldLabel, newLabel, true) == 0) // 大文字小文字の違い
				{
					return true;
				}
				// 異なるファイル/フォルダがあるから上書きできません
				if (isDirectory)
					MsgBox.Warning(Extension.Kana("同じ名前のフォルダがすでに存在しています。別の名前に変更してください。", "同じ名前のフォルダがあります。他の名前に変えてください。"));
				else
					MsgBox.Warning(Extension.Kana("同じ名前のファイルがすでに存在しています。別の名前に変更してください。", "同じ名前のファイルがあります。他の名前に変えてください。"));
				return false;
			}
			// Nothing exists at the target, so the rename goes ahead.
			return true;
		}
		#region ファイル変更監視
		/// <summary>
		/// フォームクローズイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// The base handler runs first; then the delay timer and the watcher are shut down so
			// queued changes are not applied to a closing dialog.
			base.OnClosing(e);
			
			// 遅延イベントタイマ破棄
			if (delayTimer != null)
			{
				delayTimer.Stop();
				delayTimer.Dispose();
			}

			// ファイル監視終了
			StopFileObservation();
		}

		/// <summary>
		/// ファイル監視開始
		/// </summary>
		/// <param name="targetPath"></param>
		private void StartFileObservation(string targetPath)
		{
			// フォルダ変更監視
			if (string.IsNullOrEmpty(targetPath) || !Directory.Exists(targetPath))
				return;
			
			// Empty or missing paths returned above, leaving the watcher stopped as the callers
			// left it. The handlers are posted to this form's thread, so they run only after the
			// current UI handler returns; that lets CreateNewFolder and the file rename set
			// ignorePath around their change.
			fileSystemWatcher.Path = targetPath;
			// ファイル名、ディレクトリ名、最終書き込み日時の変化を検知
			fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
			// 全てのファイル
			fileSystemWatcher.Filter = "";
			// FileSystemWatcherのイベントハンドラをフォームのスレッド上で実行
			fileSystemWatcher.SynchronizingObject = this;
			// Enabled last, after path and filters are set.
			fileSystemWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// ファイル監視終了
		/// </summary>
		private void StopFileObservation()
		{
			// Callers pair this with clearing fileSystemEvents and a later StartFileObservation
			// for the new folder.
			fileSystemWatcher.EnableRaisingEvents = false;
		}

		/// <summary>
		/// フォルダ状態変化
		/// </summary>
		/// <param name="e"></param>
		private void FolderStateChanged(FileSystemEventArgs e)
		{
			// Case-insensitive match; one event for the key is dropped and the key cleared, so
			// later changes to that path show again.
			if (string.Compare(e.FullPath, ignorePath, true) == 0)
			{
				// これから更新するフォルダの変更は無視
				ignorePath = "";
				return;
			}
			
			// 直前に同じ名前のイベントがあるなら処理を判断
			if (fileSystemEvents.Count > 0
				&& fileSystemEvents[fileSystemEvents.Count - 1].Name == e.Name)
			{
				// Only the last queued event is compared, so events for one name separated by
				// another name's events are all kept.
				FileSystemEventArgs oldE = fileSystemEvents[fileSystemEvents.Count - 1];
				
				// 更新して消す かつ 更新
				if (oldE.ChangeType == WatcherChangeTypes.Changed && e.ChangeType == WatcherChangeTypes.Deleted)
				{
					// A change followed by deletion collapses into the deletion. Example: Created,
					// Changed, Changed for a.txt leaves only Created in the queue.
					fileSystemEvents[fileSystemEvents.Count - 1] = e;
				}
				// 作って変更する 作って変更&& 違う変更で削る 削る 変更する
				else if (!(oldE.ChangeType == WatcherChangeTypes.Created && e.ChangeType == WatcherChangeTypes.Changed) && oldE.ChangeType != e.ChangeType)
				{
					// Appended only when the type differs and is not Created followed by Changed;
					// a repeat of the same type is dropped.
					fileSystemEvents.Add(e);
				}
			}
			else
			{
				fileSystemEvents.Add(e);
			}
			
			// Created on the first event; a Forms timer, so Tick runs on the form's thread, 1000
			// ms after starting.
			if (delayTimer == null)
			{
				// 遅延用のタイマ処理
				delayTimer = new Timer();
				delayTimer.Interval = 1000;
				delayTimer.Tick += new EventHandler(OnDelayTimer);
			}
			
			// A running timer is not restarted, so a burst is flushed one second after its first
			// event rather than its last.
			if (delayTimer.Enabled == false)
				delayTimer.Start();
		}
		
		/// <summary>
		/// 遅延用のタイマ処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void OnDelayTimer(object sender, EventArgs e)
		{
			// イベント数が多い時は、更新する方が安くなる。
			
			if (delayTimer != null)
				delayTimer.Stop();
				
			// 以前のイベント
			// 差分更新するイベント(ため)欄
			if (fileSystemEvents.Count > 100)
			{
				// リストコントロールの表示を更新
				StopFileObservation();
				// More than 100 queued events: the folder is reloaded instead of applying diffs,
				// and the cleared queue leaves nothing for the loop below.
				fileSystemEvents.Clear();
				fileListView.OpenFolder(fileListView.CurrentPidl.Clone(), false);
				StartFileObservation(fileListView.CurrentDirectory);
			}
			// Otherwise each event is applied in arrival order through DifferenceUpdate and
			// removed from the queue.
			while (fileSystemEvents.Count > 0)
			{
				FileSystemEventArgs args = fileSystemEvents[0];
				fileSystemEvents.RemoveAt(0);
				
				// リストコントロールの表示を差分更新
				fileListView.DifferenceUpdate(args);
			}
		}

		/// <summary>
		/// フォルダの変更が通知されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			// All four watcher events go into FolderStateChanged; Renamed arguments arrive as
			// their base type, with Name holding the new name.
			FolderStateChanged(e);
		}
		
		/// <summary>
		/// フォルダ作成が通知されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
		{
			FolderStateChanged(e);
		}
		
		/// <summary>
		/// フォルダ削除が通知されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
		{
			FolderStateChanged(e);
		}
		
		/// <summary>
		/// フォルダリネームが通知されたとき
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
		{
			FolderStateChanged(e);
		}
		#endregion
		
		#region 拡張エンコードメソッド群
		/// <summary>
		/// ファイル名不正判定
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="showMessage"></param>
		/// <returns></returns>
		private bool IsInvalidFileName(string fileName, bool showMessage)
		{
			// Path.GetInvalidFileNameChars includes '\' and '/', so text with a folder part,
			// including a rooted path, counts as invalid here.
			char[] invalidFileNameCharAry = Path.GetInvalidFileNameChars();
			bool retval = fileName.IndexOfAny(invalidFileNameCharAry) >= 0;
			if (retval)
			{
				if (showMessage)
				{
					// The message lists the printable invalid characters separated by spaces;
					// control characters are left out because they cannot be shown.
					string message = string.Join(" ", invalidFileNameCharAry.Where(c => !char.IsControl(c)).ToArray());
	
					MsgBox.Warning(string.Format("ファイル名に以下の文字を使用することはできません。\n{0}", message));
				}
			}
			return retval;
		}
		#endregion
		#region IDisposable メンバ

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			//アイテムのアイコン画像を開放
			if (pocketTreeView.ImageList != null)
			{
				// The tree's image list and its images are released whether or not disposing is
				// true.
				foreach (Image image in pocketTreeView.ImageList.Images)
				{
					if (image != null)
						image.Dispose();
				}
				
				pocketTreeView.ImageList.Dispose();
			}
				
			base.Dispose(disposing);
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード

		private IContainer components;
		private FileListView fileListView;
		private Button OpenSaveBtn;
		private Label FileNameLabel;
		private TextBox FileNameEdit;
		private Button CancelBtn;
		private Label FileTypeLabel;
		private ComboBox FilterCombo;
		private ToolStrip toolStrip;
		private ToolStripButton toUpToolBtn;
		private ToolStripDropDownButton viewToolStripDropDownBtn;
		private ToolStripMenuItem largeToolStripMenuItem;
		private ToolStripMenuItem midToolStripMenuItem;
		private ToolStripMenuItem smallToolStripMenuItem;
		private ToolStripButton newFolderToolStripBtn;
		private SplitContainer splitContainer1;
		private Label vertSplitter;
		private TreeView pocketTreeView;
		private Panel panel1;
		private Label label1;
		private FileSystemWatcher fileSystemWatcher;
		private ImageList treeIconImageList;

		/// <summary>
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CubeFileDialog));
			this.splitContainer1 = new SplitContainer();
			this.pocketTreeView = new TreeView();
			this.treeIconImageList = new ImageList(this.components);
			this.panel1 = new Panel();
			this.label1 = new Label();
			this.vertSplitter = new Label();
			this.fileListView = new FileListView();
			this.OpenSaveBtn = new Button();
			this.FileNameLabel = new Label();
			this.FileNameEdit = new TextBox();
			this.CancelBtn = new Button();
			this.FileTypeLabel = new Label();
			this.FilterCombo = new ComboBox();
			this.toolStrip = new ToolStrip();
			this.toUpToolBtn = new ToolStripButton();
			this.viewToolStripDropDownBtn = new ToolStripDropDownButton();
			this.largeToolStripMenuItem = new ToolStripMenuItem();
			this.midToolStripMenuItem = new ToolStripMenuItem();
			this.smallToolStripMenuItem = new ToolStripMenuItem();
			this.newFolderToolStripBtn = new ToolStripButton();
			this.fileSystemWatcher = new FileSystemWatcher();
			((ISupportInitialize)this.splitContainer1).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.toolStrip.SuspendLayout();
			((ISupportInitialize)this.fileSystemWatcher).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.BackColor = SystemColors.Window;
			this.splitContainer1.FixedPanel = FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.pocketTreeView);
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			this.splitContainer1.Panel1.Controls.Add(this.vertSplitter);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.fileListView);
			// 
			// pocketTreeView
			// 
			resources.ApplyResources(this.pocketTreeView, "pocketTreeView");
			this.pocketTreeView.BorderStyle = BorderStyle.None;
			this.pocketTreeView.HideSelection = false;
			this.pocketTreeView.ImageList = this.treeIconImageList;
			this.pocketTreeView.ItemHeight = 30;
			this.pocketTreeView.Name = "pocketTreeView";
			this.pocketTreeView.ShowLines = false;
			this.pocketTreeView.ShowPlusMinus = false;
			this.pocketTreeView.ShowRootLines = false;
			this.pocketTreeView.AfterSelect += new TreeViewEventHandler(this.pocketTreeView_AfterSelect);
			this.pocketTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.pocketTreeView_NodeMouseClick);
			// 
			// treeIconImageList
			// 
			this.treeIconImageList.ImageStream = (ImageListStreamer)resources.GetObject("treeIconImageList.ImageStream");
			this.treeIconImageList.TransparentColor = Color.Magenta;
			this.treeIconImageList.Images.SetKeyName(0, "pocket.bmp");
			this.treeIconImageList.Images.SetKeyName(1, "desktop.bmp");
			this.treeIconImageList.Images.SetKeyName(2, "documents.bmp");
			this.treeIconImageList.Images.SetKeyName(3, "computer.bmp");
			this.treeIconImageList.Images.SetKeyName(4, "network.bmp");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = SystemColors.Window;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = SystemColors.Window;
			this.label1.Name = "label1";
			// 
			// vertSplitter
			// 
			resources.ApplyResources(this.vertSplitter, "vertSplitter");
			this.vertSplitter.BackColor = Color.FromArgb(167, 189, 197);
			this.vertSplitter.Name = "vertSplitter";
			// 
			// fileListView
			// 
			resources.ApplyResources(this.fileListView, "fileListView");
			this.fileListView.BorderStyle = BorderStyle.None;
			this.fileListView.Cursor = Cursors.WaitCursor;
			this.fileListView.FullRowSelect = true;
			this.fileListView.Name = "fileListView";
			this.fileListView.TileSize = new Size(200, 56);
			this.fileListView.UseCompatibleStateImageBehavior = false;
			this.fileListView.AfterLabelEdit += new LabelEditEventHandler(this.fileListView_AfterLabelEdit);
			this.fileListView.SelectedIndexChanged += new EventHandler(this.fileListView_SelectedIndexChanged);
			this.fileListView.MouseClick += new MouseEventHandler(this.FileListView_MouseClick);
			this.fileListView.MouseDoubleClick += new MouseEventHandler(this.fileListView_MouseDoubleClick);
			// 
			// OpenSaveBtn
			// 
			resources.ApplyResources(this.OpenSaveBtn, "OpenSaveBtn");
			this.OpenSaveBtn.Name = "OpenSaveBtn";
			this.OpenSaveBtn.UseVisualStyleBackColor = true;
			this.OpenSaveBtn.Click += new EventHandler(this.OpenSaveBtn_Click);
			// 
			// FileNameLabel
			// 
			resources.ApplyResources(this.FileNameLabel, "FileNameLabel");
			this.FileNameLabel.Name = "FileNameLabel";
			// 
			// FileNameEdit
			// 
			resources.ApplyResources(this.FileNameEdit, "FileNameEdit");
			this.FileNameEdit.Name = "FileNameEdit";
			this.FileNameEdit.TextChanged += new EventHandler(this.FileNameEdit_TextChanged);
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// FileTypeLabel
			// 
			resources.ApplyResources(this.FileTypeLabel, "FileTypeLabel");
			this.FileTypeLabel.Name = "FileTypeLabel";
			// 
			// FilterCombo
			// 
			resources.ApplyResources(this.FilterCombo, "FilterCombo");
			this.FilterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.FilterCombo.FormattingEnabled = true;
			this.FilterCombo.Name = "FilterCombo";
			this.FilterCombo.SelectedIndexChanged += new EventHandler(this.FilterCombo_SelectedIndexChanged);
			// 
			// toolStrip
			// 
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
				this.toUpToolBtn,
				this.viewToolStripDropDownBtn,
				this.newFolderToolStripBtn});
			this.toolStrip.Name = "toolStrip";
			// 
			// toUpToolBtn
			// 
			resources.ApplyResources(this.toUpToolBtn, "toUpToolBtn");
			this.toUpToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toUpToolBtn.Name = "toUpToolBtn";
			this.toUpToolBtn.Click += new EventHandler(this.toUpToolBtn_Click);
			// 
			// viewToolStripDropDownBtn
			// 
			resources.ApplyResources(this.viewToolStripDropDownBtn, "viewToolStripDropDownBtn");
			this.viewToolStripDropDownBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.viewToolStripDropDownBtn.DropDownItems.AddRange(new ToolStripItem[] {
				this.largeToolStripMenuItem,
				this.midToolStripMenuItem,
				this.smallToolStripMenuItem});
			this.viewToolStripDropDownBtn.Name = "viewToolStripDropDownBtn";
			// 
			// largeToolStripMenuItem
			// 
			resources.ApplyResources(this.largeToolStripMenuItem, "largeToolStripMenuItem");
			this.largeToolStripMenuItem.CheckOnClick = true;
			this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
			this.largeToolStripMenuItem.CheckedChanged += new EventHandler(this.largeToolStripMenuItem_CheckedChanged);
			// 
			// midToolStripMenuItem
			// 
			resources.ApplyResources(this.midToolStripMenuItem, "midToolStripMenuItem");
			this.midToolStripMenuItem.CheckOnClick = true;
			this.midToolStripMenuItem.Name = "midToolStripMenuItem";
			this.midToolStripMenuItem.CheckedChanged += new EventHandler(this.middleToolStripMenuItem_CheckedChanged);
			// 
			// smallToolStripMenuItem
			// 
			resources.ApplyResources(this.smallToolStripMenuItem, "smallToolStripMenuItem");
			this.smallToolStripMenuItem.Checked = true;
			this.smallToolStripMenuItem.CheckOnClick = true;
			this.smallToolStripMenuItem.CheckState = CheckState.Checked;
			this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
			this.smallToolStripMenuItem.CheckedChanged += new EventHandler(this.smallToolStripMenuItem_CheckedChanged);
			// 
			// newFolderToolStripBtn
			// 
			resources.ApplyResources(this.newFolderToolStripBtn, "newFolderToolStripBtn");
			this.newFolderToolStripBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.newFolderToolStripBtn.Name = "newFolderToolStripBtn";
			this.newFolderToolStripBtn.Click += new EventHandler(this.newFolderToolStripBtn_Click);
			// 
			// fileSystemWatcher
			// 
			this.fileSystemWatcher.EnableRaisingEvents = true;
			this.fileSystemWatcher.SynchronizingObject = this;
			this.fileSystemWatcher.Changed += new FileSystemEventHandler(this.fileSystemWatcher_Changed);
			this.fileSystemWatcher.Created += new FileSystemEventHandler(this.fileSystemWatcher_Created);
			this.fileSystemWatcher.Deleted += new FileSystemEventHandler(this.fileSystemWatcher_Deleted);
			this.fileSystemWatcher.Renamed += new RenamedEventHandler(this.fileSystemWatcher_Renamed);
			// 
			// CubeFileDialog
			// 
			this.AcceptButton = this.OpenSaveBtn;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.FileNameEdit);
			this.Controls.Add(this.FilterCombo);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.FileTypeLabel);
			this.Controls.Add(this.OpenSaveBtn);
			this.Controls.Add(this.FileNameLabel);
			this.MinimizeBox = false;
			this.Name = "CubeFileDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.FileDialog_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainer1).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			((ISupportInitialize)this.fileSystemWatcher).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
