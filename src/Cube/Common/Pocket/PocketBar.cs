/*
 * Lets the user browse image folders from two trees: pockets (desktop, memo and other shell
 * locations from Pocket.GetPockets) and sozai folders found under the Setting sozai path.
 * Selecting a node opens its folder in fileListView. Each navigation runs in the same order: stop
 * the watcher, clear queued events, OpenFolder, restart the watcher on CurrentDirectory, then
 * UpdateUpButton. Watcher events are merged in fileSystemEvents and applied one second later,
 * either one by one or as a full reload. When pocketLock is set, double-click and the up button
 * only reach folders at or below a pocket root.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TelbeRo.Common;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Shell;
using TelbeRo.Cube.Common;
using TelbeRo.Cube.Common.File;
using TelbeRo.Cube.PaintLib.QGX.WinForms;

namespace TelbeRo.Cube.Common.Pocket
{
    public partial class PocketBar : UserControl
    {
        /// <summary>
        /// アイコンサイズ
        /// </summary>
        enum ItemSize
        {
            /// <summary>
            /// Icon spacing in pixels, used for both width and height; each value is 10 more than
            /// the matching thumbnail width below (Small 100 vs 90).
            /// </summary>
            Small = 100,
            Mid = 130,
            Large = 160,
        }

        /// <summary>
        /// サムネイルサイズ
        /// </summary>
        enum ThumbnailSize
        {
            /// <summary>
            /// Thumbnail pixel sizes, taken in width/height pairs by ChangeThumbnailSize and
            /// OnLoad, e.g. Mid gives 120x96 thumbnails on 130x130 spacing.
            /// </summary>
            SmallWidth = 90,
            SmallHeight = 64,
            MidWidth = 120,
            MidHeight = 96,
            LargeWidth = 150,
            LargeHeight = 128,
        }

        /// <summary>
        /// ポケットアイコンタイプ
        /// </summary>
        enum PocketIconIndex
        {
            /// <summary>
            /// Indexes into pocketTreeImageList and must follow its SetKeyName order: 0 pocket.bmp,
            /// 1 desktop.bmp, 2 screenshot.bmp, so Memo shows the screenshot image.
            /// </summary>
            Pocket = 0,
            Desktop = 1,
            Memo = 2,
        }

        //イベントハンドラ
        internal event EventHandler ImageItemSelected;

        //フィールド
        Pocket[] pockets;
        /// <summary>
        /// Filled by InitSozaiTree and disposed with its images in Dispose; image i is the icon for
        /// sorted sozai folder i.
        /// </summary>
        ImageList sozaiImageList = new ImageList();
        /// <summary>
        /// Parallel to sozaiTree.Nodes: entry i is the full path of node i, looked up by node.Index
        /// in sozaiTree_AfterSelect.
        /// </summary>
        List<String> sozaiPathList = new List<String>();
        /// <summary>
        /// Queue of pending watcher events, merged in FolderStateChanged and drained in
        /// OnDelayTimer; every navigation clears it so events from the old folder never reach the
        /// new listing.
        /// </summary>
        List<FileSystemEventArgs> fileSystemEvents = new List<FileSystemEventArgs>();
        /// <summary>
        /// Created on the first watcher event and kept for the life of the control; Dispose stops
        /// and disposes it.
        /// </summary>
        Timer delayTimer;
        /// <summary>
        /// Read once in the constructor, so a later change to Pocket.PocketLock has no effect on an
        /// existing bar.
        /// </summary>
        bool pocketLock;
        /// <summary>
        /// Set by pocketTree_NodeMouseClick just before it changes the selection, so the
        /// AfterSelect raised by that change returns at once instead of opening the folder a second
        /// time.
        /// </summary>
        bool ignorePocketAfterSelect;
        /// <summary>
        /// Empty in pocket mode; holds the root of the chosen sozai folder in sozai mode, which
        /// IsSelectedSozai and UpdateUpButton test.
        /// </summary>
        String selectedSozaiRootPath = "";

        /// <summary>
        /// 初期化
        /// </summary>
        public PocketBar()
        {
            // Must run first, because it creates fileListView and the other controls that the
            // lines below use.
            InitializeComponent();
            DoubleBuffered = true;

            //ポケットロック
            pocketLock = Pocket.PocketLock;

            //ファイル一覧の対象拡張子
            HashSet<string> extList = new HashSet<string>(new[]
            {
                ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".emf", ".wmf", ".wav", ".avi",
                ".qgx",
            });
            // Restricts which file types the list shows; the ExtensionList property can replace
            // this set later.
            fileListView.ExtensionList = extList;

            //QGXサムネイル作成を有効化
            fileListView.Thumbnailers.Add(new QGXFileThumbnailer());

            //デスクトップとメモのポケットを取得
            pockets = Pocket.GetPockets(PocketEnumFlag.Desktop | PocketEnumFlag.CubeMemo);
        }

        // プロパティ
        /// <summary>
        /// 画像拡張子リスト
        /// </summary>
        internal HashSet<string> ExtensionList
        {
            // Forwards to fileListView, so setting it replaces the set built in the constructor.
            get { return fileListView.ExtensionList; }
            set { fileListView.ExtensionList = value; }
        }

        /// <summary>
        /// ファイルサムネイル作成クラス
        /// </summary>
        internal FileThumbnailers FileThumbnailers
        {
            get { return fileListView.Thumbnailers; }
            set { fileListView.Thumbnailers = value; }
        }

        /// <summary>
        /// 閉じるボタンを表示する
        /// </summary>
        internal bool CloseButtonVisible
        {
            get { return closeToolBtn.Visible; }
            set { closeToolBtn.Visible = value; }
        }

        /// <summary>
        /// 素材フォルダをツリーから選択しているか
        /// </summary>
        bool IsSelectedSozai
        {
            // True only after sozaiTree_AfterSelect; the pocket handlers reset the path to "".
            get { return !string.IsNullOrEmpty(selectedSozaiRootPath); }
        }

        #region 描画イベント

        /// <summary>
        /// Raised only by closeToolBtn_Click, with this as sender and null event args.
        /// </summary>
        internal event EventHandler Close;

        /// <summary>
        /// ロード時
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //デザインモードでは初期化しない
            if (DesignMode)
            {
                // In the designer the trees are not filled and no folder is opened.
                return;
            }

            // Both trees must be filled before the first pocket node is selected below.
            InitPocketTree();
            InitSozaiTree();

            //ツールバーの描画設定
            CustomToolStripProfessionalRenderer renderer = new CustomToolStripProfessionalRenderer();
            renderer.RoundedEdges = false;
            // Square toolbar edges; the renderer class is used as it stands.
            toolStrip.Renderer = renderer;

            //ファイル一覧初期化
            fileListView.ThumbnailSize = new Size((int)ThumbnailSize.SmallWidth, (int)ThumbnailSize.SmallHeight);
            // Starts at the Small size (90x64 thumbnails on 100x100 spacing), matching
            // smallToolStripMenuItem, which the designer checks by default.
            fileListView.SetIconSpacing(new Size((int)ItemSize.Small, (int)ItemSize.Small));

            //カレントポケットを先頭のポケットにしておく
            if (pocketTree.Nodes.Count > 0)
            {
                // Setting SelectedNode raises pocketTree_AfterSelect with ignorePocketAfterSelect
                // still false, so the first pocket opens and the watcher starts here.
                pocketTree.SelectedNode = pocketTree.Nodes[0];
            }

            // Raises Load only after the trees and the first folder are ready.
            base.OnLoad(e);
        }

        /// <summary>
        /// ポケットツリー初期化
        /// </summary>
        private void InitPocketTree()
        {
            pocketTree.ShowLines = false;

            // Adds exactly one node per pocket in array order, so a node's Index is its position
            // in pockets; both pocket handlers depend on this.
            for (int i = 0; i < pockets.Length; i++)
            {
                Pocket pocket = pockets[i];
                switch (pocket.Kind)
                {
                    case PocketKind.Desktop:
                        //デスクトップ
                        pocketTree.Nodes.Add("desktop", pocket.Label, (int)PocketIconIndex.Desktop, (int)PocketIconIndex.Desktop);
                        break;
                    case PocketKind.FloppyDisk:
                        //フロッピー
                        pocketTree.Nodes.Add("floppy", pocket.Label, (int)PocketIconIndex.Pocket, (int)PocketIconIndex.Pocket);
                        break;
                    case PocketKind.CubeMemo:
                        //メモ画像
                        pocketTree.Nodes.Add("screenshot", pocket.Label, (int)PocketIconIndex.Memo, (int)PocketIconIndex.Memo);
                        break;
                    default:
                        //それ以外（フォルダーマーク）
                        string nodeKey = string.Format("pocket{0}", i);
                        pocketTree.Nodes.Add(nodeKey, pocket.Label, (int)PocketIconIndex.Pocket, (int)PocketIconIndex.Pocket);
                        break;
                }
            }
        }

        /// <summary>
        /// 素材ツリー初期化
        /// </summary>
        private void InitSozaiTree()
        {
            //素材画像読み込み
            string sozaiPath = Setting.GetSozaiPath(false);
            // Size and depth are set before images are added, so each loaded icon is stored at
            // 24x24 with 32-bit color.
            sozaiImageList.ImageSize = new Size(24, 24);
            sozaiImageList.ColorDepth = ColorDepth.Depth32Bit;
            try
            {
                string iconPath = Path.Combine(sozaiPath, "SozaiIcon.qgz");
                // Icons are matched to folders only by position in the sorted list, not by name.
                sozaiImageList.Images.AddRange(QBitmapReader.LoadQGZ(iconPath, true));
            }
            catch (Exception)
            {
                //素材アイコンが読み込めない場合はツリーを作らない
                return;
            }

            //素材ツリー初期化
            string[] folders = Directory.GetDirectories(sozaiPath);
            // The sort fixes which icon each folder gets; numeric prefixes such as "01" and "02"
            // keep folders in the intended order.
            Array.Sort(folders);
            sozaiTree.ImageList = sozaiImageList;
            sozaiTree.ShowLines = false;
            // Trim removes digits from both ends of the name only: "03Flowers" becomes "Flowers",
            // "Set2" becomes "Set", and a name of only digits becomes "".
            char[] trims = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            for (int i = 0; i < folders.Length; i++)
            {
                //フォルダ名の番号を削除
                string folderName = Path.GetFileName(folders[i]);
                folderName = folderName.Trim(trims);

                //素材ツリー登録
                string nodeKey = string.Format("sozai{0}", i);
                // Folders beyond the number of loaded icons are added with their text only, with
                // no key and no explicit image index.
                if (i < sozaiImageList.Images.Count)
                {
                    sozaiTree.Nodes.Add(nodeKey, folderName, i, i);
                }
                else
                {
                    sozaiTree.Nodes.Add(folderName);
                }
                // Runs in both branches, so sozaiPathList stays index-aligned with
                // sozaiTree.Nodes.
                sozaiPathList.Add(folders[i]);
            }
        }
        #endregion

        #region ファイル変更監視

        /// <summary>
        /// ファイル変更監視開始
        /// </summary>
        /// <param name="targetPath"></param>
        void StartFileObservation(string targetPath)
        {
            // A null, empty or missing path leaves the watcher untouched; callers stop it first,
            // so it stays off.
            if (string.IsNullOrEmpty(targetPath) || !Directory.Exists(targetPath))
            {
                return;
            }

            fileSystemWatcher.Path = targetPath;
            fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            // An empty Filter watches all files, and the three NotifyFilters report creates,
            // deletes, renames and writes.
            fileSystemWatcher.Filter = "";

            // Events are marshaled to the UI thread, so FolderStateChanged can use
            // fileSystemEvents and the Windows Forms timer without locking.
            fileSystemWatcher.SynchronizingObject = this;
            // Enabled last, after Path and the filters are set.
            fileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// ファイル変更監視解除
        /// </summary>
        void StopFileObservation()
        {
            // Also called from Dispose, before the timer and image lists are released.
            fileSystemWatcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// ファイル変更監視イベント
        /// </summary>
        void FolderStateChanged(FileSystemEventArgs e)
        {
            //短時間に大量のイベントに対応するために前回と同じイベントはイベントサイズを小さくなるように変更する
            if ((fileSystemEvents.Count > 0) &&
                (fileSystemEvents[fileSystemEvents.Count - 1].Name == e.Name))
            {
                // Only the newest queued event is compared, and only when its Name matches, so a
                // run of events for one file is merged as it arrives.
                FileSystemEventArgs lastEvent = fileSystemEvents[fileSystemEvents.Count - 1];
                // Trace for one file: Created, Changed, Changed, Deleted. The first Changed events
                // are dropped after Created, and Deleted is added because its type differs,
                // leaving [Created, Deleted].
                if ((lastEvent.ChangeType == WatcherChangeTypes.Changed) && (e.ChangeType == WatcherChangeTypes.Deleted))
                {
                    //Changed +Deleted = Deleted
                    fileSystemEvents[fileSystemEvents.Count - 1] = e;
                }
                else if ((lastEvent.ChangeType == WatcherChangeTypes.Created) && (e.ChangeType == WatcherChangeTypes.Changed))
                {
                    //Created + Changed = Created
                }
                else if (lastEvent.ChangeType != e.ChangeType)
                {
                    // A repeat of the same type for the same name is dropped, e.g. ten Changed
                    // events for one file in a row leave one entry.
                    fileSystemEvents.Add(e);
                }
            }
            else
            {
                // A new name or an empty queue always appends; a Renamed event is queued under its
                // new name.
                fileSystemEvents.Add(e);
            }

            //ビジーループ防止用の遅延タイマー
            if (delayTimer == null)
            {
                // A Windows Forms timer, so Tick runs on the UI thread like the watcher events.
                delayTimer = new Timer();
                // One second between the first event of a burst and processing.
                delayTimer.Interval = 1000;
                delayTimer.Tick += OnDelayTimer;
            }
            // A running timer is not restarted, so processing happens one second after the first
            // event, not the last.
            if (!delayTimer.Enabled)
            {
                delayTimer.Start();
            }
        }

        /// <summary>
        /// ビジーループ防止用の遅延タイマーイベント
        /// </summary>
        internal void OnDelayTimer(object sender, EventArgs e)
        {
            // Stopping makes each burst processed once; the null check allows a call before any
            // event has created the timer.
            if (delayTimer != null)
            {
                delayTimer.Stop();
            }

            //イベント数が多い場合はフォルダーを再展開する
            if (fileSystemEvents.Count > 100)
            {
                // The watcher is off during the reload so the reload's own events are not queued.
                StopFileObservation();
                fileSystemEvents.Clear();
                fileListView.OpenFolder(fileListView.CurrentPidl.Clone(), false);
                StartFileObservation( fileListView.CurrentDirectory );
            }
            else
            {
                // Drained oldest first, so a Created is applied before a later Deleted for the
                // same file.
                while (fileSystemEvents.Count > 0)
                {
                    FileSystemEventArgs eventArgs = fileSystemEvents[0];
                    fileSystemEvents.RemoveAt(0);

                    fileListView.DifferenceUpdate(eventArgs);
                }
            }
        }
        #endregion

        /// <summary>
        /// ポケットツリーのアイテム選択時
        /// </summary>
        private void pocketTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //直前のクリックで処理済みの場合は本イベントをスキップする
            if (ignorePocketAfterSelect)
            {
                // The flag is cleared here, so it skips exactly one AfterSelect.
                ignorePocketAfterSelect = false;
                return;
            }

            TreeNode selectedNode = pocketTree.SelectedNode;

            // Null when a selection is cleared; indexes beyond pockets are ignored.
            if (selectedNode == null || selectedNode.Index >= pockets.Length)
            {
                return;
            }

            pocketTree.HideSelection = false;

            // Only one tree shows a selection at a time; a cleared sozai selection returns early
            // in sozaiTree_AfterSelect because of its null check.
            sozaiTree.HideSelection = true;
            sozaiTree.SelectedNode = null;

            StopFileObservation();

            try
            {
                // Back in pocket mode, so the up button uses pidl parents and pocketLock instead
                // of the sozai root.
                selectedSozaiRootPath = "";

                //引き当てはIndexで
                Pidl pidl = pockets[selectedNode.Index].Pidl.Clone();

                // Clears events left over from the previous folder before they could be applied to
                // the new listing.
                fileSystemEvents.Clear();
                fileListView.OpenFolder(pidl, false);
            }
            catch (Exception)
            {
                // On any failure the list is reset; the StartFileObservation call below then
                // returns early if CurrentDirectory is empty or missing.
                fileListView.ResetControl(true);
            }

            StartFileObservation(fileListView.CurrentDirectory);
            UpdateUpButton();
        }

        /// <summary>
        /// ポケットツリーのクリック時
        /// </summary>
        private void pocketTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // NodeMouseClick also fires when the already selected node is clicked, where
            // AfterSelect would not, so repeated clicks are handled here.
            TreeNode selectedNode = e.Node;
            if (selectedNode != null)
            {
                pocketTree.HideSelection = false;

                sozaiTree.HideSelection = true;
                sozaiTree.SelectedNode = null;

                //ここで処理するので、選択変更で発生するAfterSelectはスキップさせる
                if (pocketTree.SelectedNode != selectedNode)
                {
                    // Set only when the selection really changes, because only then does
                    // AfterSelect fire to clear the flag; if it were set otherwise, it would
                    // swallow the next real selection, such as one from the keyboard.
                    ignorePocketAfterSelect = true;
                }
                // Raises AfterSelect synchronously when the node changes; that call returns at
                // once because of the flag.
                pocketTree.SelectedNode = selectedNode;

                try
                {
                    selectedSozaiRootPath = "";

                    //引き当てはIndexで
                    Pidl pidl = pockets[selectedNode.Index].Pidl.Clone();

                    //同じフォルダを再選択した場合は何もしない
                    if (pidl != fileListView.CurrentPidl)
                    {
                        StopFileObservation();

                        fileSystemEvents.Clear();
                        fileListView.OpenFolder(pidl, false);

                        StartFileObservation( fileListView.CurrentDirectory );
                    }
                }
                catch (Exception)
                {
                    // An index beyond pockets or a failed open ends here: watching stops and is
                    // not restarted.
                    StopFileObservation();
                    fileListView.ResetControl(true);
                }

                UpdateUpButton();
            }
        }

        /// <summary>
        /// 素材ツリーのアイテム選択時
        /// </summary>
        private void sozaiTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = sozaiTree.SelectedNode;

            // Null when a pocket handler clears the sozai selection; nodes beyond sozaiPathList
            // are ignored.
            if (node == null || node.Index >= sozaiPathList.Count)
            {
                return;
            }

            pocketTree.HideSelection = true;
            pocketTree.SelectedNode = null;
            
            sozaiTree.HideSelection = false;

            string path = sozaiPathList[node.Index];

            StopFileObservation();

            // Set before OpenFolder and UpdateUpButton so that both see sozai mode and the root
            // used by the up button check.
            selectedSozaiRootPath = path;
            fileSystemEvents.Clear();
            // The watcher is not restarted, so sozai folders are not watched for changes.
            fileListView.OpenFolder(path, IsSelectedSozai);

            // At the sozai root itself this disables the up button.
            UpdateUpButton();
        }

        /// <summary>
        /// ファイル一覧のアイテムダブルクリック時
        /// </summary>
        private void fileListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }

            string path;
            Pidl pidl;
            // Supplies both a file system path and a pidl; the branches below use whichever they
            // need.
            fileListView.GetSelectedItemOpenPath(out path, out pidl);
            // Folders open through their pidl without any lock check.
            if (fileListView.IsSelectedFolder)
            {
                //フォルダを選んだ場合はOpenFolder
                StopFileObservation();

                fileSystemEvents.Clear();
                fileListView.OpenFolder(pidl, false);

                StartFileObservation( fileListView.CurrentDirectory );
                UpdateUpButton();
            }
            else if (pidl != null)
            {
                // Without the lock, the item's pidl is opened directly.
                if (!pocketLock)
                {
                    //ロック設定がなければ移動
                    StopFileObservation();
                    fileSystemEvents.Clear();
                    fileListView.OpenFolder(pidl, false);
                    StartFileObservation(fileListView.CurrentDirectory);
                    UpdateUpButton();
                    return;
                }

                // With the lock on, an item without a file system path is refused, because it
                // cannot be checked against pocket roots.
                if (path == null || path == "")
                {
                    MsgBox.Warning(Extension.Kana("ポケット外への移動は禁止されています。", "ポケット外にいどうすることはできません。"));
                    return;
                }

                bool ok = false;
                foreach (Pocket pocket in pockets)
                {
                    // With root "X\A" the prefix is "X\A\": "X\A\b" passes and "X\AB" fails;
                    // TrimEnd keeps a root that already ends in a separator from gaining a second
                    // one.
                    string rootPath = pocket.Path;
                    // The path must be the pocket folder itself or lie below it.
                    if (string.Equals(path, rootPath, StringComparison.OrdinalIgnoreCase) ||
                        path.StartsWith(rootPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        //リストアップされたポケットの配下にあればよしとする
                        ok = true;
                        break;
                    }
                }

                if (ok)
                {
                    //ロック設定内であれば移動
                    StopFileObservation();
                    fileSystemEvents.Clear();
                    // Opens the string path, not the pidl.
                    fileListView.OpenFolder(path, false);
                    StartFileObservation(fileListView.CurrentDirectory);
                    UpdateUpButton();
                    return;
                }
                // Reached only when no pocket root contains the path.
                MsgBox.Warning(Extension.Kana("ポケット外への移動は禁止されています。", "ポケット外にいどうすることはできません。"));
            }
        }


        /// <summary>
        /// ファイル一覧のドラッグ＆ドロップ開始時
        /// </summary>
        private void fileListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only files are collected for the drag; folders and items whose Tag is not a
            // FileListViewItemInfo are skipped.
            List<string> fileList = new List<string>();
            for (int i = 0; i < fileListView.SelectedItems.Count; i++)
            {
                ListViewItem listItem = fileListView.SelectedItems[i];
                FileListViewItemInfo item = listItem.Tag as FileListViewItemInfo;
                if (item != null && !item.FileInfo.IsFolder && fileListView.CurrentPidl != null)
                {
                    //カレントフォルダのPidlとアイテムのPidlからフルパスを得る
                    string path = "";
                    // The + operator joins the current folder's pidl with the item's pidl to get a
                    // full path; the joined pidl is disposed once PathName has been read.
                    using (Pidl pidl = fileListView.CurrentPidl + item.FileInfo.Pidl)
                    {
                        path = pidl.PathName;
                    }
                    fileList.Add(path);
                }
            }

            // When only folders are selected, no drag starts.
            if (fileList.Count > 0)
            {
                string[] drugItems = fileList.ToArray();
                // A standard file drop list, offered to drop targets as Copy only.
                DataObject data = new DataObject(DataFormats.FileDrop, drugItems);
                fileListView.DoDragDrop(data, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// 上へボタンを状態を更新する
        /// </summary>
        private void UpdateUpButton()
        {
            if (IsSelectedSozai)
            {
                // In sozai mode this is an ordinal string comparison: at "R\Flowers" with root
                // "R\Flowers" the button is disabled, and at "R\Flowers\Roses" it is enabled.
                toUpToolBtn.Enabled = fileListView.CurrentDirectory != selectedSozaiRootPath;
            }
            else if (fileListView.CurrentPidl == null)
            {
                //フォルダ参照できなければやりようがない
                toUpToolBtn.Enabled = false;
            }
            else
            {
                // The parent pidl is disposed at the end of the using block, after its path has
                // been checked.
                using (Pidl currentParentPidl = fileListView.CurrentPidl.ParentPidl)
                {
                    // With the lock on, the parent must be at or below a pocket root, as in the
                    // double-click check, so the button cannot lead out of the pockets.
                    if (pocketLock)
                    {
                        //親フォルダがポケット配下か確認する
                        string currentParentDirectory = currentParentPidl == null ? null : currentParentPidl.PathName;
                        // A parent with no file system path, or no parent at all, disables the
                        // button.
                        if (string.IsNullOrEmpty(currentParentDirectory))
                        {
                            toUpToolBtn.Enabled = false;
                            return;
                        }

                        foreach (Pocket pocket in pockets)
                        {
                            string rootPath = pocket.Path;

                            // The parent must be the pocket folder itself or lie below it.
                            if (string.Equals(currentParentDirectory, rootPath, StringComparison.OrdinalIgnoreCase) ||
                                currentParentDirectory.StartsWith(rootPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            {
                                toUpToolBtn.Enabled = true;
                                return;
                            }
                        }

                        toUpToolBtn.Enabled = false;
                    }
                    else
                    {
                        // Without the lock, any folder that has a parent can go up.
                        toUpToolBtn.Enabled = currentParentPidl != null;
                    }
                }
            }
        }

        /// <summary>
        /// ↑ボタンクリック時
        /// </summary>
        private void toUpToolBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (fileListView.CurrentPidl != null)
                {
                    // The parent pidl goes to OpenFolder; when it is null (the top of the shell
                    // tree) nothing happens.
                    Pidl currentParentPidl = fileListView.CurrentPidl.ParentPidl;
                    if (currentParentPidl != null)
                    {
                        StopFileObservation();
                        fileSystemEvents.Clear();
                        fileListView.OpenFolder(currentParentPidl, false);
                        if (!IsSelectedSozai)
                        {
                            //素材ツリーだと監視対象がないので監視開始しない
                            StartFileObservation(fileListView.CurrentDirectory);
                        }
                        // Refreshes the button against the new folder, e.g. to disable it after
                        // reaching the sozai root or the top pocket.
                        UpdateUpButton();
                    }
                }
            }
            catch (Exception)
            {
                //エラーは無視する
            }
        }

        /// <summary>
        /// サムネイルサイズを変更する
        /// </summary>
        private void ChangeThumbnailSize(ToolStripMenuItem checkedToolStrip, Size thumbnailSize, int itemSize)
        {
            fileListView.ThumbnailSize = thumbnailSize;
            fileListView.SetIconSpacing(new Size(itemSize, itemSize));

            // Finds the drop-down by the Name set in the designer. Unchecking the other items
            // raises their CheckedChanged, but those handlers act only when Checked is true, so
            // this does not recurse.
            foreach (ToolStripMenuItem toolStripMenuItem in ((ToolStripDropDownButton)toolStrip.Items["viewToolDropDownBtn"]).DropDownItems)
            {
                //自分以外のチェックを外す
                if (toolStripMenuItem != checkedToolStrip)
                {
                    // Clicking the checked item again unchecks it through CheckOnClick; its
                    // handler then does nothing, so the size stays the same and no item is
                    // checked.
                    toolStripMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// 大サイズメニューのチェック状態が変更時
        /// </summary>
        private void largeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (largeToolStripMenuItem.Checked)
            {
                // 150x128 thumbnails on 160x160 spacing.
                ChangeThumbnailSize(largeToolStripMenuItem, new Size((int)ThumbnailSize.LargeWidth, (int)ThumbnailSize.LargeHeight), (int)ItemSize.Large);
            }
        }

        /// <summary>
        /// 中サイズメニューのチェック状態が変更時
        /// </summary>
        private void midToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (midToolStripMenuItem.Checked)
            {
                // 120x96 thumbnails on 130x130 spacing.
                ChangeThumbnailSize(midToolStripMenuItem, new Size((int)ThumbnailSize.MidWidth, (int)ThumbnailSize.MidHeight), (int)ItemSize.Mid);
            }
        }

        /// <summary>
        /// 小サイズメニューのチェック状態が変更時
        /// </summary>
        private void smallToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (smallToolStripMenuItem.Checked)
            {
                // 90x64 thumbnails on 100x100 spacing, the startup size.
                ChangeThumbnailSize(smallToolStripMenuItem, new Size((int)ThumbnailSize.SmallWidth, (int)ThumbnailSize.SmallHeight), (int)ItemSize.Small);
            }
        }

        /// <summary>
        /// 印刷ボタンクリック時
        /// </summary>
        private void printToolBtn_Click(object sender, EventArgs e)
        {
            //プリンターがない場合は何もしない
            if (TelbeRo.Common.Utility.IsPrinterEmpty(true))
            {
                // The true argument is passed through to the printer check as it stands.
                return;
            }

            //印刷できるファイルがフォルダーにあるか確認する
            bool hasPrintTarget = false;
            // Stops at the first file whose lowercase extension has a thumbnailer; folders never
            // count.
            foreach (ListViewItem item in fileListView.Items)
            {
                // A direct cast, so every item in the list must carry a FileListViewItemInfo Tag.
                FileListViewItemInfo info = (FileListViewItemInfo)item.Tag;
                if (!info.FileInfo.IsFolder)
                {
                    string path = "";

                    using (Pidl pidl = fileListView.CurrentPidl + info.FileInfo.Pidl)
                    {
                        path = pidl.PathName;
                    }

                    string extension = Path.GetExtension(path);
                    // Lowercased because the thumbnailer extensions are compared by exact string,
                    // e.g. ".PNG" becomes ".png".
                    if (fileListView.Thumbnailers.Extensions.Contains(extension.ToLower()))
                    {
                        hasPrintTarget = true;
                        break;
                    }
                }
            }

            //ないことを伝えてreturn
            if (!hasPrintTarget)
            {
                MsgBox.Warning(Extension.Kana("選択したフォルダー内に印刷できるファイルがありません。", "えらんだフォルダーの中にいんさつできるファイルがありません。"));
                return;
            }

            // The print form takes a directory path, so a listing with no existing directory on
            // disk is refused even if it has printable items.
            if (string.IsNullOrEmpty(fileListView.CurrentDirectory) || !Directory.Exists(fileListView.CurrentDirectory))
            {
                MsgBox.Warning(Extension.Kana("選択したフォルダーの内容は印刷できません。", "えらんだフォルダー内のファイルはいんさつできません。"));
                return;
            }

            // Modal; the form is disposed when the dialog closes.
            using (IndexPrintForm form = new IndexPrintForm(fileListView.CurrentDirectory, fileListView.Thumbnailers, fileListView.ExtensionList, IsSelectedSozai))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// 画像比較ボタンクリック時
        /// </summary>
        private void compareToolBtn_Click(object sender, EventArgs e)
        {
            //選択されている画像を最大2つまで比較対象にする
            string pic1RealPath = "";
            // Slots that are not filled stay "", and the compare form is opened with them empty.
            string pic2RealPath = "";
            string pic1DisplayName = "";
            string pic2DisplayName = "";

            // Takes the first and second items in SelectedItems order; a third or later selected
            // item is ignored.
            if (fileListView.SelectedItems.Count >= 1)
            {
                GetNameAndPathForCompare(0, ref pic1RealPath, ref pic1DisplayName);
            }
            if (fileListView.SelectedItems.Count >= 2)
            {
                GetNameAndPathForCompare(1, ref pic2RealPath, ref pic2DisplayName);
            }

            // Opens even with no usable selection, passing the folder and the extension set so
            // images can be chosen inside the form.
            using (ImageCompareForm imageCompareForm = new ImageCompareForm(pic1RealPath, pic2RealPath, pic1DisplayName, pic2DisplayName, fileListView.Thumbnailers, fileListView.CurrentDirectory, fileListView.ExtensionList))
            {
                imageCompareForm.ShowDialog();
            }
        }

        /// <summary>
        /// 画像比較するための初期値をパス付きで取得する
        /// </summary>
        private void GetNameAndPathForCompare(int selectedItemIndex, ref string filePath, ref string displayName)
        {
            // A direct cast; the caller has already checked that the index exists.
            FileListViewItemInfo itemInfo = (FileListViewItemInfo)fileListView.SelectedItems[selectedItemIndex].Tag;

            // For a folder the ref values are left as the caller set them, which is "" here.
            if (!itemInfo.FileInfo.IsFolder)
            {
                displayName = fileListView.SelectedItems[selectedItemIndex].Text;

                using (Pidl pidl = fileListView.CurrentPidl + itemInfo.FileInfo.Pidl)
                {
                    filePath = pidl.PathName;
                }

                //サムネイル作成できない拡張子は比較対象にしない
                if (!fileListView.Thumbnailers.Extensions.Contains(Path.GetExtension(filePath).ToLower()))
                {
                    displayName = "";
                    filePath = "";
                }
            }
        }

        /// <summary>
        /// 取り込みボタンクリック時
        /// </summary>
        private void importToolBtn_Click(object sender, EventArgs e)
        {
            try
            {
                //写真取りこみを起動する
                using (new WaitCursor())
                {
                    // Runs PhotoProc.exe from the application folder with /takein, without the
                    // shell. WaitForInputIdle keeps the wait cursor up until the program is ready
                    // for input, and the using block only releases the Process handle, not the
                    // program itself.
                    using (Process process = Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, "PhotoProc.exe"), "/takein") { UseShellExecute = false }))
                    {
                        process.WaitForInputIdle();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing executable or a process with no GUI that makes
                // WaitForInputIdle throw, ends here.
                MsgBox.Warning(Extension.Kana("写真取りこみが起動できません。", "写真取りこみが使えません。"));
            }
        }

        /// <summary>
        /// ファイルシステム監視(更新)
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // All four watcher events go to FolderStateChanged, which merges them and starts the
            // delay timer.
            FolderStateChanged(e);
        }

        /// <summary>
        /// ファイルシステム監視(作成)
        /// </summary>
        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            FolderStateChanged(e);
        }

        /// <summary>
        /// ファイルシステム監視(削除)
        /// </summary>
        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            FolderStateChanged(e);
        }

        /// <summary>
        /// ファイルシステム監視(リネーム)
        /// </summary>
        private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // Passed on as its base type; its Name is the new name, and DifferenceUpdate receives
            // the full object.
            FolderStateChanged(e);
        }

        /// <summary>
        /// ポケットTreeViewのアイテムをマウスがクリックした時
        /// </summary>
        private void pocketTree_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 素材TreeViewのアイテムをマウスがクリックした時
        /// </summary>
        private void sozaiTree_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ファイル一覧の選択状態が変更時
        /// </summary>
        private void fileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            //画像選択で発火したら通知する
            if (ImageItemSelected != null)
            {
                // The extension set is built only when there is a subscriber, and again on every
                // selection change.
                ImageFileThumbnailer normal = new ImageFileThumbnailer();
                QGXFileThumbnailer qgx = new QGXFileThumbnailer();
                // Covers ordinary image types and QGX; other listed files such as .wav or .avi do
                // not raise the event.
                IEnumerable<string> imageExt = normal.GetSupportedExts().Union(qgx.GetSupportedExts());

                for (int i = 0; i < fileListView.SelectedItems.Count; i++)
                {
                    FileListViewItemInfo itemInfo = (FileListViewItemInfo)fileListView.SelectedItems[i].Tag;
                    // Each selected item's full path comes from the current folder pidl joined
                    // with the item pidl, disposed after use.
                    using (Pidl pidl = fileListView.CurrentPidl + itemInfo.FileInfo.Pidl)
                    {
                        string imagePath = pidl.PathName;
                        if (imageExt.Contains(Path.GetExtension(imagePath).ToLower()))
                        {
                            // Raised at most once per change, with the list's sender and args, as
                            // soon as any selected item is an image.
                            ImageItemSelected(sender, e);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// キーダウン時
        /// </summary>
        private void PocketBar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 閉じるボタンクリック時
        /// </summary>
        private void closeToolBtn_Click(object sender, EventArgs e)
        {
            // Without a subscriber the click does nothing.
            if (Close != null)
            {
                Close(this, null);
            }
        }
    }
}
