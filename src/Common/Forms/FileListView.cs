/*
 * Lists the contents of one shell folder in a ListView and replaces each item's large icon with a
 * framed thumbnail, one item at a time. OpenFolder resets the control, probes the folder, shows
 * the wait picture and starts a background FileEnumeration; its callback FinishFileEnumeration
 * builds the items (AddItems), builds a large image list of centred system icons (MakeImageList)
 * and starts the thumbnail chain. CreateThumbnail picks the next item without a thumbnail and
 * hands it to FileThumbnailersThread; FinishMakeThumbnail draws the result into that item's image
 * slot and calls CreateThumbnail again until no item is left, which sets
 * isFinishedAllThumbnailing. DifferenceUpdate applies file-system watcher changes to single items
 * and restarts the chain when it had already finished. Each item's Tag holds a
 * FileListViewItemInfo that owns a cloned FileInfo and a LargeIconIndex pointing into
 * largeImageList, and currentPidl is owned by the control and disposed on every reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TelbeRo.Common.File;
using TelbeRo.Common.Gdi;
using TelbeRo.Common.Shell;
using TelbeRo.Common.Drawing;
using FileInfo = TelbeRo.Common.Shell.FileInfo;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ファイルを一覧表示するフォームコントロール
    /// </summary>
    internal class FileListView : ListView
    {
        /// <summary>
        /// サムネイルフレームの線の幅
        /// </summary>
        private const int thumbFrameLineWidth = 1;

        /// <summary>
        /// サムネイルシャドウの幅
        /// </summary>
        private const int thumbShadowWidth = 2;

        /// <summary>
        /// ウィンドウ作成メッセージ
        /// </summary>
        private const int WM_CREATE = 0x0001;

        /// <summary>
        /// Column indexes in the order the constructor inserts the columns; they also index
        /// colSortInfo, whose length of 4 matches the member count.
        /// </summary>
        internal enum FileListCol
        {
            Filename = 0,
            Filesize = 1,
            Filetype = 2,
            UpdTime = 3
        }
        /// <summary>
        /// FinishFileEnumeration raises this with no arguments once the items and the large image
        /// list are in place. FinishMakeThumbnail raises the next delegate with the index of the
        /// item whose thumbnail was just finished.
        /// </summary>
        internal delegate void EndFileEnumeration();
        internal delegate void EndCreateThumbnail(int index);

        /// <summary>
        /// バクグラウンドでフォルダの中身を探索して一覧表示した準備が完了したイベント
        /// </summary>
        private EndFileEnumeration endFileEnumerationHandler = null;
        /// <summary>
        /// The add accessor reads the current delegate, combines the new handler into it, and
        /// stores the result only if the field still holds what was read. If another thread changed
        /// the field in between, the loop retries, so no concurrent subscription is lost.
        /// </summary>
        public event EndFileEnumeration OnEndFileEnumeration
        {
            add
            {
                EndFileEnumeration prev;
                EndFileEnumeration current;
                do
                {
                    prev = endFileEnumerationHandler;
                    current = (EndFileEnumeration)Delegate.Combine(prev, value);
                }
                while (Interlocked.CompareExchange(ref endFileEnumerationHandler, current, prev) != prev);
            }
            // Delegate.Remove leaves the list unchanged for a handler that was never added, and
            // yields null when the last handler goes. That is why FinishFileEnumeration checks for
            // null before invoking.
            remove
            {
                EndFileEnumeration prev;
                EndFileEnumeration current;
                do
                {
                    prev = endFileEnumerationHandler;
                    current = (EndFileEnumeration)Delegate.Remove(prev, value);
                }
                while (Interlocked.CompareExchange(ref endFileEnumerationHandler, current, prev) != prev);
            }
        }

        /// <summary>
        /// バックグラウンド処理のサムネイル作成が完了したイベント
        /// </summary>
        private EndCreateThumbnail endCreateThumbnailHandler = null;
        /// <summary>
        /// Uses the same compare-and-retry pattern as OnEndFileEnumeration. The handlers are
        /// invoked from FinishMakeThumbnail after each item's image is replaced.
        /// </summary>
        public event EndCreateThumbnail OnEndCreateThumbnail
        {
            add
            {
                EndCreateThumbnail prev;
                EndCreateThumbnail current;
                do
                {
                    prev = endCreateThumbnailHandler;
                    current = (EndCreateThumbnail)Delegate.Combine(prev, value);
                }
                while (Interlocked.CompareExchange(ref endCreateThumbnailHandler, current, prev) != prev);
            }
            remove
            {
                EndCreateThumbnail prev;
                EndCreateThumbnail current;
                do
                {
                    prev = endCreateThumbnailHandler;
                    current = (EndCreateThumbnail)Delegate.Remove(prev, value);
                }
                while (Interlocked.CompareExchange(ref endCreateThumbnailHandler, current, prev) != prev);
            }
        }

        /// <summary>
        /// ファイルサムネイラーリスト
        /// </summary>
        internal FileThumbnailers Thumbnailers = new FileThumbnailers();

        /// <summary>
        /// Runs one thumbnail job at a time. StopThread is called before the image list is rebuilt
        /// or the control is reset. FinishMakeThumbnail ignores any completion whose thread
        /// IsEnableThread rejects.
        /// </summary>
        internal FileThumbnailersThread ThumbWithThread = new FileThumbnailersThread();

        /// <summary>
        /// フォルダーの内容の列挙
        /// </summary>
        private FileEnumeration enumerator = new FileEnumeration();

        /// <summary>
        /// フィルラー機能
        /// </summary>
        private HashSet<string> extensionList = null;

        /// <summary>
        /// 一覧表示されているフィルダーのPidl
        /// </summary>
        private Pidl currentPidl = null;
        /// <summary>
        /// 一覧表示されているフィルダーのPidl
        /// </summary>
        internal Pidl CurrentPidl
        {
            get { return currentPidl; }
        }

        /// <summary>
        /// 一覧表示されているフィルダーのパス
        /// </summary>
        internal string CurrentDirectory
        {
            get
            {
                // Returns an empty string rather than null while no folder is open, for example
                // after ResetControl.
                if (CurrentPidl != null)
                {
                    return CurrentPidl.PathName;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// サムネイルのサイズ
        /// </summary>
        private Size thumbnailSize = new Size(0, 0);

        /// <summary>
        /// ラージアイコンイメージリスト
        /// </summary>
        private DisposableImageList largeImageList = null;

        /// <summary>
        /// サムネイル作成対象のアイテム
        /// </summary>
        private ListViewItem thumbTargetItem;

        /// <summary>
        /// 表示名の先頭の数字を取り除くフラグ
        /// </summary>
        private bool removeHeadNum;

        /// <summary>
        /// すべてのサムネイル作成が完了したフラグ
        /// </summary>
        private bool isFinishedAllThumbnailing;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label emptyLabel;
        private System.Windows.Forms.PictureBox waitPictBox;
        private System.Windows.Forms.Label errorLabel;

        /// <summary>
        /// 選択されている項目のフルパスを取得する。
        /// </summary>
        internal List<string> SelectedFilePath
        {
            // Each item's full path is built by joining the folder Pidl with the item's relative
            // Pidl. An item whose join or path lookup throws is skipped, so the list can be
            // shorter than the selection. The list is empty when nothing is selected or no folder
            // is open.
            get
            {
                List<string> list = new List<string>();

                if (SelectedItems.Count > 0 && CurrentPidl != null)
                {
                    for (int iIndex = 0; iIndex < SelectedItems.Count; iIndex++)
                    {
                        ListViewItem item = SelectedItems[iIndex];
                        FileListViewItemInfo fInfo = item.Tag as FileListViewItemInfo;
                        FileInfo fileInfo = fInfo.FileInfo;
                        try
                        {

                            // The joined Pidl is a temporary object and is disposed as soon as its
                            // PathName has been read.
                            using (Pidl pidl = CurrentPidl + fileInfo.Pidl)
                            {

                                list.Add(pidl.PathName);
                            }

                        }
                        catch (Exception)
                        { continue; }
                    }
                }
                return list;
            }

        }

        /// <summary>
        /// 選択されている項目のPidlを取得する.Cloneすること！
        /// </summary>
        internal Pidl SelectedPidl
        {
            // Only the first selected item is used. The joined Pidl is a new object, the same kind
            // other members dispose right after use, so the caller owns it. Null is returned when
            // nothing is selected or no folder is open.
            get
            {
                if (SelectedItems.Count > 0 && CurrentPidl != null)
                {
                    ListViewItem item = SelectedItems[0];
                    FileListViewItemInfo fInfo = item.Tag as FileListViewItemInfo;
                    FileInfo fileInfo = fInfo.FileInfo;
                    return CurrentPidl + fileInfo.Pidl;
                }
                return null;
            }
        }

        internal bool IsSelectedFolder
        {
            // Looks only at the first selected item and is false when nothing is selected.
            // GetSelectedItemOpenPath relies on this to choose between the folder path and the
            // link path.
            get
            {
                if (SelectedItems.Count > 0)
                {
                    ListViewItem item = SelectedItems[0];
                    FileListViewItemInfo fInfo = item.Tag as FileListViewItemInfo;
                    return fInfo.FileInfo.IsFolder;
                }
                return false;
            }
        }

        /// <summary>
        /// サムネイルの表示サイズ
        /// </summary>
        internal Size ThumbnailSize
        {
            get { return thumbnailSize; }
            // Assigning a size rebuilds the large image list and restarts every thumbnail through
            // UpdateFileListView, which does nothing while the list is empty. A width or height of
            // 0 is replaced later by the system icon size in MakeImageList.
            set
            {
                thumbnailSize = value;
                UpdateFileListView();
            }
        }

        /// <summary>
        /// フォルダーを非表示するフラグ。ファイルのみ表示するフラグ
        /// </summary>
        internal bool HideFolder
        {
            // When true, AddItems, AddNewItem and RenameItem leave folders out. AddItems also
            // drops .lnk files, but only while an extension filter is set.
            get;
            set;
        }

        /// <summary>
        /// ListViewの整列情報
        /// </summary>
        private SortOrder[] colSortInfo = new SortOrder[4];

        /// <summary>
        /// サムネイルの余白
        /// </summary>
        private readonly Size thumbPadding = new Size(2, 2);

        /// <summary>
        /// 半透明に影を描画する
        /// </summary>
        private RectangularDropShadow shadow = new RectangularDropShadow(4, 0.3f);

        /// <summary>
        /// The labels and the wait picture are added as child controls so they sit over the list
        /// area. The four columns are inserted in FileListCol order, which the sort code depends
        /// on.
        /// </summary>
        public FileListView()
        {
            this.InitializeComponent();
            this.Controls.Add(this.emptyLabel);
            this.Controls.Add(this.waitPictBox);
            this.Controls.Add(this.errorLabel);
            this.Columns.Insert(0, "名前");
            this.Columns.Insert(1, "ファイルサイズ");
            this.Columns.Insert(2, "ファイルの種類");

            this.Columns.Insert(3, Extension.Kana("更新日時", "こうしん日時"));
            this.DoubleBuffered = true;
            this.FullRowSelect = true;
        }

        /// <summary>
        /// Hidden from the designer's property grid; it only passes the value to and from the base
        /// ListView.
        /// </summary>
        [Browsable(false)]
        new internal bool MultiSelect
        {
            get
            {
                return base.MultiSelect;
            }
            set
            {
                base.MultiSelect = value;
            }
        }

        internal HashSet<string> ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Asks the shell, through the desktop Pidl, for the system small-icon image list and
        /// attaches it to the list view. This lets FileInfo.IconIndex values index it directly in
        /// the small-icon, list and details views, as RenumberingImageIndex expects.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            using (Pidl pidl = Pidl.CreateFromSpecialFolder(Environment.SpecialFolder.Desktop))
            {
                SHFILEINFO shfi = new SHFILEINFO();
                IntPtr hResult = pidl.GetFileInfo(ref shfi, SHGFI.SHGFI_SYSICONINDEX | SHGFI.SHGFI_SMALLICON);

                // With SHGFI_SYSICONINDEX the return value is the image list handle, and zero
                // means the call failed, so no list is attached.
                if (hResult != IntPtr.Zero)
                {
                    // リストビュー全体の画像リストハンドルでセット
                    // ※0だとラージアイコンがセットされる
                    NativeMethods.SendMessage(Handle, (uint)NativeMethods.ViewMessage.LVM_SETIMAGELIST, new IntPtr(1), hResult);
                }

            }

        }

        /// <summary>
        ///  アイコンの間隔を指定する 
        /// </summary>
        /// <param name="space">幅と高さを指定する。</param>
        internal void SetIconSpacing(Size space)
        {
            // The spacing is packed into one lParam, with the width in the low 16 bits and the
            // height in the high 16 bits. For example, 100x80 becomes 80*65536+100 = 5242980.
            if (this.Handle.Equals(IntPtr.Zero) == false)
            {
                NativeMethods.SendMessage(Handle, (uint)NativeMethods.ViewMessage.LVM_SETICONSPACING, IntPtr.Zero, new IntPtr(space.Height * 65536 + space.Width));
            }
        }

        /// <summary>
        /// フォルダーを開いて一覧で表示する(バックグラウンドで実行）
        /// </summary>
        internal void OpenFolder(string folderPath, bool isSozai = false)
        {
            // An empty path only shows a warning, and the current listing is left untouched.
            if (string.IsNullOrEmpty(folderPath))
            {
                MsgBox.Warning(Extension.Kana("フォルダーを指定してください。", "フォルダーをえらんでください。"));
                return;
            }

            // A missing folder clears the list and shows the empty label instead of opening
            // anything.
            if (!Directory.Exists(folderPath))
            {
                Trace.WriteLine("フォルダが存在しません。");
                this.ResetControl(true);

                return;
            }

            // The Pidl created here is handed to OpenFolder(Pidl), which keeps it as currentPidl
            // and disposes it on the next reset. A failure here is only traced. The isSozai
            // argument becomes removeHeadNum.
            try
            {
                Pidl pidl = Pidl.CreateFromFilePath(folderPath);
                this.OpenFolder(pidl, isSozai);
            }
            catch (Exception)
            {
                Trace.WriteLine("フォルダを開けません。");
            }
        }

        /// <summary>
        /// 指定したPidlのフォルダのファイルを一覧表示する(バックグラウンドで実行）
        /// </summary>
        internal void OpenFolder(Pidl pidl, bool removeHeadNum = false)
        {

            // ResetControl disposes the previous currentPidl before the new one is stored. This is
            // why RefineExtension passes a clone of CurrentPidl and not CurrentPidl itself.
            this.ResetControl();

            this.currentPidl = pidl;
            this.removeHeadNum = removeHeadNum;

            // バックグラウンド処理によって暗黙的にThumbnailを作成し直しているので
            // 初期化しておかなければならない
            this.isFinishedAllThumbnailing = false;

            // Enumerates the folder once synchronously as a probe. If the shell folder cannot be
            // created or enumerated, the method returns with the control already reset and
            // currentPidl set, but with no wait picture and no background enumeration.
            try
            {
                using (ShellFolder sf = pidl.CreateShellFolder())
                {
                    // 親フォルダー以外を選択している場合例外が発生します。
                    using (sf.CreateEnumIDList((this.Handle), SHCONTF.SHCONTF_FOLDERS))
                    {
                    }
                }
            }
            catch (Exception)
            {
                return;
            }

            // ローディングイメージを表示
            this.emptyLabel.Visible = false;
            // The wait picture stays visible until FinishFileEnumeration, or the next
            // ResetControl, hides it.
            this.waitPictBox.Enabled = true;
            this.waitPictBox.Visible = true;
            this.errorLabel.Visible = false;

            this.Cursor = Cursors.WaitCursor;

            // フォルダの内容の列挙開始
            this.enumerator.EnumeratsFile(pidl, FinishFileEnumeration);
        }

        /// <summary>
        /// アイテムと画像リストを削除して一覧を更新する
        /// </summary>
        internal void UpdateFileListView()
        {
            // Does nothing while the list is empty. Otherwise it stops any running thumbnail job
            // and rebuilds every image from icons, and then, unless MakeImageList switched to the
            // error label, clears every item's thumbnail flag and starts the chain again.
            if (this.Items.Count == 0) return;

            this.ThumbWithThread.StopThread();

            this.MakeImageList();

            if (this.errorLabel.Visible == false)
            {
                this.ClearThumbnailCreatedInfo();
                this.CreateThumbnail();
            }
        }

        /// <summary>
        /// リソースを解放して関連する内容をクリア
        /// </summary>
        /// <param name="showEmptyInfo">フォルダが空である情報ラベルを表示する場合trueを指定。作成のみ。初期化操作。</param>
        internal void ResetControl(bool showEmptyInfo = false)
        {
            // ローディングイメージを消す
            this.waitPictBox.Enabled = false;
            // The order matters here: enumeration and the thumbnail job are stopped before the
            // items' FileInfo objects are disposed, so no background work is left pointing at
            // them. The empty label is only ever shown here, never hidden; OpenFolder hides it
            // itself.
            this.waitPictBox.Visible = false;

            this.Cursor = Cursors.Default;

            // 必要であれば実行中の列挙を中断し次の列挙が行われることを防止する。
            this.enumerator.StopEnumeration();

            // 画像の作成を中断する。
            this.ThumbWithThread.StopThread();

            // アイテム内の作成したアイコンをDisposeする。
            FileListViewItemInfo itemInfo;
            // Each Tag's FileInfo is the clone made in CreateItem, so disposing it here does not
            // affect any enumeration result.
            foreach (ListViewItem item in this.Items)
            {
                itemInfo = (FileListViewItemInfo)item.Tag;
                if (itemInfo.FileInfo != null)
                {
                    itemInfo.FileInfo.Dispose();
                }
            }

            // アイテムをクリアする
            this.Items.Clear();

            // 使用したPidlをDisposeする
            if (this.CurrentPidl != null)
            {
                // Because the Pidl is disposed here, any Pidl given to OpenFolder must not be
                // disposed or reused by the caller.
                this.currentPidl.Dispose();
                this.currentPidl = null;
            }

            // エラー表示ラベルを非表示にする
            this.errorLabel.Visible = false;

            // The flag is cleared so that a later UpdateItem, AddNewItem or RenameItem does not
            // restart a thumbnail chain for an empty list.
            isFinishedAllThumbnailing = false;

            if (showEmptyInfo)
            {
                this.emptyLabel.Visible = true;
            }

            // The image list is detached and disposed last, after all items are gone.
            this.ClearLargeImageList();
        }

        internal void RefineExtension(HashSet<string> extensions)
        {
            // Stores the new filter and reloads the current folder. A clone is passed because
            // OpenFolder's ResetControl disposes CurrentPidl before storing the Pidl it was given.
            // The reload uses OpenFolder's default removeHeadNum of false.
            this.ExtensionList = extensions;
            if (this.CurrentPidl != null)
            {
                this.OpenFolder(this.CurrentPidl.Clone());
            }
        }

        /// <summary>
        /// 表示状態の切り替えが行われた後、ImageIndexを振りなおす
        /// </summary>
        /// <param name="viewType"></param>
        internal void RenumberingImageIndex(View viewType)
        {
            // Tile and LargeIcon views index the item's slot in largeImageList. The other views
            // index the system small-icon list attached in OnHandleCreated, using
            // FileInfo.IconIndex.
            this.View = viewType;
            this.SuspendLayout();
            if (this.View == View.Tile || this.View == View.LargeIcon)
            {
                foreach (ListViewItem item in this.Items)
                {
                    FileListViewItemInfo itemInfo = (FileListViewItemInfo)item.Tag;
                    item.ImageIndex = itemInfo.LargeIconIndex;
                }
            }
            else
            {
                foreach (ListViewItem item in this.Items)
                {
                    FileListViewItemInfo itemInfo = item.Tag as FileListViewItemInfo;
                    item.ImageIndex = itemInfo.FileInfo.IconIndex;
                }
            }
            this.ResumeLayout();
        }

        private void AddItems(HashSet<string> extensions, FileInfos fileInfos)
        {
            // A null result adds nothing and leaves the current items in place.
            if (fileInfos == null)
            {
                return;
            }

            // Every column's sort state is reset to None so that the OnColumnClick(0) call below
            // turns column 0 into Ascending.
            this.Items.Clear();

            this.colSortInfo[(int)FileListCol.Filename] = SortOrder.None;
            this.colSortInfo[(int)FileListCol.Filesize] = SortOrder.None;
            this.colSortInfo[(int)FileListCol.Filetype] = SortOrder.None;
            this.colSortInfo[(int)FileListCol.UpdTime] = SortOrder.None;
            ListViewExtensions.SetSortIcon(this, (int)FileListCol.Filename, SortOrder.Ascending);

            List<ListViewItem> result = new List<ListViewItem>();

            foreach (FileInfo fileInfo in fileInfos)
            {
                string extensionName;
                // The filter applies only to files, and only when a list is given; the extension
                // is taken from the full path. For example, with {".jpg"}: "a.JPG" is kept because
                // the compare ignores case, "b.txt" and the extensionless "c" are dropped, and
                // "d.lnk" is kept unless HideFolder is set.
                if (extensions != null && fileInfo.IsFolder == false)
                {
                    extensionName = "";
                    using (Pidl pidl = this.CurrentPidl + fileInfo.Pidl)
                    {
                        extensionName = Path.GetExtension(pidl.PathName);
                    }
                    if (String.IsNullOrEmpty(extensionName) || (this.HideFolder && String.Compare(extensionName, ".lnk", true) == 0))
                    {
                        continue;
                    }

                    if (String.Compare(extensionName, ".lnk", true) != 0)
                    {
                        bool flag = false;
                        foreach (string ext in extensions)
                        {
                            if (String.Compare(extensionName, ext, true) == 0)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag == false) continue;
                    }
                }

                // A folder is added unless HideFolder is set. A file reaches this point only after
                // passing the extension filter above.
                if (fileInfo.IsFolder == false || this.HideFolder == false)
                {
                    string displayName = fileInfo.DisplayName;
                    if (removeHeadNum)
                    {
                        // Strips a run of leading ASCII digits, so "012cat" becomes "cat". A name
                        // made only of digits, such as "123", becomes empty, and CreateItem then
                        // falls back to the full DisplayName, "123".
                        displayName = Regex.Replace(displayName, "^[0-9]+", "");
                    }

                    result.Add(CreateItem(fileInfo, displayName));
                }
            }

            // The items are added in one AddRange call rather than one Add per file.
            this.Items.AddRange(result.ToArray());

            // CreateItem stored clones, so the enumerated originals are disposed and the
            // collection is emptied. The caller's fileInfos must not be used afterwards.
            foreach (FileInfo fileInfo in fileInfos)
            {
                if (fileInfo != null)
                {
                    fileInfo.Dispose();
                }
            }
            fileInfos.Clear();

            // アイテムのソート
            ColumnClickEventArgs e = new ColumnClickEventArgs(0);
            // With the column 0 state just reset to None, this sorts by name in ascending order. A
            // comparer is installed only when CurrentPidl is set.
            this.OnColumnClick(e);

            // 一覧にアイテムを含まない場合
            if (this.Items.Count <= 0)
            {
                // The empty label is shown when the filter or HideFolder removed everything, or
                // when the folder was empty.
                this.emptyLabel.Visible = true;
            }
        }

        /// <summary>
        /// アイテムを作成してListViewItemを返す
        /// </summary>
        private ListViewItem CreateItem(FileInfo fileInfo, string displayName = "")
        {
            // An empty displayName means "use the shell DisplayName". The initial image index is
            // the system icon index, which fits the small-icon views until MakeImageList sets
            // LargeIconIndex.
            ListViewItem item = new ListViewItem((displayName != String.Empty ? displayName : fileInfo.DisplayName), fileInfo.IconIndex);
            string size = "";
            if (fileInfo.IsFolder == false)
            {
                long length;
                // Sizes below 1 MiB are rounded up to KB, and larger ones are rounded up to MB.
                // For example, 0 gives 0KB, 1 gives 1KB, 1048575 gives 1024KB, 1048576 gives 1MB
                // and 1572864 gives 2MB. Folders get an empty size text.
                if (fileInfo.FileSize < 1048576)
                {
                    length = (fileInfo.FileSize + 1023) / 1024;
                    size = String.Format("{0}KB", length.ToString());
                }
                else
                {
                    long length2 = (fileInfo.FileSize + 1048575) / 1048576;
                    size = String.Format("{0}MB", length2.ToString());
                }
            }
            item.SubItems.Add(size);
            item.SubItems.Add(fileInfo.FileType);
            // DateTime.MinValue is treated as an unknown time and shown as blank.
            item.SubItems.Add((fileInfo.UpdateTimeStamp == DateTime.MinValue) ? "" : fileInfo.UpdateTimeStamp.ToString());

            FileListViewItemInfo fileListViewItemInfo = new FileListViewItemInfo();
            // The item keeps its own clone, because AddItems disposes the enumerated originals.
            // ResetControl and DeleteItem dispose this clone.
            fileListViewItemInfo.FileInfo = fileInfo.Clone();
            fileListViewItemInfo.HasMakedThumbnail = false;

            item.Tag = fileListViewItemInfo;
            return item;
        }

        /// <summary>
        /// ラージアイコンのイメージリストを作る
        /// </summary>
        private void MakeImageList()
        {
            // Any previous list is detached and disposed first. A new 32-bit list is then filled
            // with exactly one image per item, in Items order.
            this.ClearLargeImageList();
            largeImageList = new DisposableImageList();
            largeImageList.ImageList.ColorDepth = ColorDepth.Depth32Bit;

            try
            {
                using (ComImageList comLargeImageList = ComImageList.CreateExLargeImageList())
                {

                    // This is the size of the system's extra-large icons. When that size cannot be
                    // read, the fallback is 48x48.
                    Size imageSize = comLargeImageList.IconSize;

                    // IconSize取得時失敗したらデフォルトサイズ
                    if (imageSize.Width == 0 || imageSize.Height == 0)
                    {
                        imageSize.Width = 48;
                        imageSize.Height = 48;
                    }

                    // サムネイルのサイズが正しくない場合アイコンサイズで初期化
                    if (this.thumbnailSize.Width == 0 || this.thumbnailSize.Height == 0)
                    {
                        // An unset thumbnail size takes the icon size and keeps it, so later
                        // rebuilds use the same size.
                        this.thumbnailSize = imageSize;
                    }

                    largeImageList.ImageList.ImageSize = this.thumbnailSize;
                    // The tile is four thumbnails wide and 10 pixels taller than one thumbnail;
                    // for example, 48x48 gives 192x58.
                    this.TileSize = new Size(this.thumbnailSize.Width * 4, this.thumbnailSize.Height + 10);
                    using (new WaitCursor())
                    {

                        foreach (ListViewItem item in this.Items)
                        {
                            FileListViewItemInfo itemInfo = item.Tag as FileListViewItemInfo;
                            FileInfo fileInfo = itemInfo.FileInfo;
                            this.largeImageList.Add(MakeLargeIconImage(fileInfo.IconIndex, fileInfo.OverlayIconIndex));

                            // One image is added per item in Items order, so the slot equals
                            // item.Index at build time. Later appends (AddNewItem), removals
                            // (DeleteItem) and sorting mean this equality does not persist.
                            itemInfo.LargeIconIndex = item.Index;

                            if (this.View == View.Tile || this.View == View.LargeIcon)
                            {
                                item.ImageIndex = itemInfo.LargeIconIndex;

                            }
                            else
                            {
                                // In the small views the overlay is set through the item state.
                                // The overlay index goes into bits 8 to 11 under mask 0x0F00, so
                                // overlay 2 gives state 0x200. An index of 0 sets nothing.
                                if (itemInfo.FileInfo.OverlayIconIndex > 0)
                                {
                                    NativeMethods.LVITEM lvitem = new NativeMethods.LVITEM();
                                    // オーバーレイイメージのマスク
                                    lvitem.stateMask = 0x0F00u;
                                    lvitem.state = (uint)(itemInfo.FileInfo.OverlayIconIndex << 8);
                                    NativeMethods.SendMessage(this.Handle, (uint)NativeMethods.ViewMessage.LVM_SETITEMSTATE, item.Index, ref lvitem);
                                }
                            }
                        }
                    }

                }
                // The list is assigned to the control only after every image has been added.
                LargeImageList = largeImageList.ImageList;

            }
            catch (Exception e)
            {
                // Only an InvalidOperationException resets the list and shows the error label;
                // that label then blocks the thumbnail chain and DifferenceUpdate. Any other
                // exception is swallowed without changing the labels.
                if (e is InvalidOperationException)
                {
                    this.ResetControl();
                    this.emptyLabel.Visible = false;
                    this.errorLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// システムアイコン情報からラージアイコンイメージを作る
        /// </summary>
        private Image MakeLargeIconImage(int sysIconIndex, int overlayIconIndex)
        {
            // 自力でサムネイルを作ることもできるが簡易的に実装しておく
            Bitmap result = new Bitmap(this.largeImageList.ImageList.ImageSize.Width, this.largeImageList.ImageList.ImageSize.Height);

            // A system image list is obtained and released on every call, once per image.
            using (ComImageList sysIcons = ComImageList.CreateExLargeImageList())
            {
                using (Graphics g = Graphics.FromImage(result))
                {
                    using (Image icon = sysIcons.GetIconImage(sysIconIndex, 1, overlayIconIndex))
                    {
                        int px = (this.largeImageList.ImageList.ImageSize.Width - icon.Width) / 2;
                        int py = (this.largeImageList.ImageList.ImageSize.Height - icon.Height) / 2;
                        g.DrawImage(icon, px, py);
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// ラージアイコンのイメージリストを解放する
        /// </summary>
        private void ClearLargeImageList()
        {
            // Does nothing when no list exists, so ResetControl and MakeImageList can both call it
            // freely.
            using (new WaitCursor())
            {
                // イメージリストを解放する前に、ListViewからイメージリストを外さないとエラーが出る
                if (this.largeImageList != null)
                {
                    this.LargeImageList = null;

                    this.largeImageList.Dispose();
                    this.largeImageList = null;
                }
            }
        }

        /// <summary>
        /// 特定フォルダーのなかみを調査が終了してfileInfosを追加する
        /// </summary>
        /// <param name="fileInfos">フォルダの内容</param>
        private void FinishFileEnumeration(FileInfos fileInfos)
        {
            // The wait picture is hidden and the cursor restored before the abort check, so they
            // are reset even when the enumeration was stopped.
            waitPictBox.Enabled = false;
            waitPictBox.Visible = false;
            this.Cursor = Cursors.Default;

            // 列挙が中断されていた場合はすぐに抜ける
            if (enumerator.ThreadState == null)
            {
                // A null ThreadState is taken to mean the enumeration was stopped, for example by
                // ResetControl, so these results are not added.
                return;
            }

            // 列挙スレッド完了したので終了する
            enumerator.StopEnumeration();

            // The order is fixed: MakeImageList walks the Items that AddItems just created,
            // subscribers are notified once both exist, and thumbnails start last.
            this.AddItems(this.ExtensionList, fileInfos);
            this.MakeImageList();

            if (endFileEnumerationHandler != null)
            {
                endFileEnumerationHandler();
            }

            if (errorLabel.Visible == false)
            {
                // Starts the chain; each FinishMakeThumbnail then starts the next item until none
                // is left.
                this.CreateThumbnail();
            }
        }

        /// <summary>
        /// サムネイル作成が完了
        /// </summary>
        /// <param name="thread">サムネイルを作成したスレッド</param>
        private void FinishMakeThumbnail(Thread thread)
        {
            // ｽﾚｯﾄﾞの参照IDを比較して無効になっていれば破棄する。
            if (!ThumbWithThread.IsEnableThread(thread))
            {
                return;
            }

            // Once the completion is accepted, the job is stopped and its image is detached, so
            // this method now owns the image and must dispose it.
            ThumbWithThread.StopThread();

            Image thumbnail = ThumbWithThread.DetatchImage;

            // An item that was removed in the meantime has Index -1. In that case the image is
            // discarded and the chain moves on to the next target instead of stopping.
            if (thumbTargetItem == null || thumbTargetItem.Index < 0 || thumbTargetItem.Index >= this.Items.Count)
            {
                if (thumbnail != null)
                {
                    thumbnail.Dispose();
                }

                this.CreateThumbnail();
                return;
            }

            FileListViewItemInfo itemInfo = thumbTargetItem.Tag as FileListViewItemInfo;
            if (thumbnail != null)
            {
                // ラージアイコン画像にサムネイルを書く
                Size largeImageSize = this.LargeImageList.ImageSize;
                Bitmap largeIconImage = new Bitmap(largeImageSize.Width, this.LargeImageList.ImageSize.Height);
                Graphics gr = Graphics.FromImage(largeIconImage);
                // The thumbnail is centred and a frame is placed around it, padding plus 1 pixel
                // wider on each side. For example, a 96x96 cell with an 80x60 thumbnail gives
                // thumbDest (8,18,80,60) and outerBound (5,15,86,66).
                try
                {
                    // サムネイルを真ん中によせる
                    Rectangle thumbDest = new Rectangle((largeIconImage.Width - thumbnail.Width) / 2, (largeIconImage.Height - thumbnail.Height) / 2, thumbnail.Width, thumbnail.Height);

                    // 外周の矩形
                    Rectangle outerBound = new Rectangle(thumbDest.X - this.thumbPadding.Width - 1,
                        thumbDest.Y - this.thumbPadding.Height - 1,
                        thumbnail.Width + (this.thumbPadding.Width + 1) * 2,
                        thumbnail.Height + (this.thumbPadding.Height + 1) * 2);

                    // 影を描く
                    shadow.Render(gr, outerBound);

                    // 白で塗る
                    gr.FillRectangle(Brushes.White, outerBound);

                    // 枠を描く
                    Pen pen = new Pen(Color.FromArgb(224, 224, 224), 1);
                    // The drawing order is: the shadow around outerBound, then a white fill over
                    // it, then the grey frame, and finally the thumbnail on top. This way the fill
                    // hides the shadow's inner part.
                    try
                    {
                        Rectangle rect = Extension.Deflate(outerBound, 0, 0, 1, 1);
                        gr.DrawRectangle(pen, rect);
                    }
                    finally
                    {
                        pen.Dispose();
                    }

                    // サムネイル画像を描く
                    gr.DrawImage(thumbnail, thumbDest);

                }
                finally
                {
                    gr.Dispose();
                }

                // The image goes into the item's LargeIconIndex slot, not into item.Index, because
                // the two differ after sorting, additions or deletions.
                this.largeImageList.Replace(largeIconImage, itemInfo.LargeIconIndex);

                thumbnail.Dispose();
            }

            // The item is marked even when no thumbnail was produced, so the circular search in
            // GetThmbTargetItemIndex does not pick it again forever.
            itemInfo.HasMakedThumbnail = true;
            // Only this item is redrawn, so its new image appears without repainting the whole
            // list.
            this.RedrawItems(thumbTargetItem.Index, thumbTargetItem.Index, false);

            if (endCreateThumbnailHandler != null)
            {
                endCreateThumbnailHandler(thumbTargetItem.Index);
            }

            // Continues the chain with the next item that still lacks a thumbnail.
            this.CreateThumbnail();
        }

        /// <summary>
        /// サムネイル作成が完了しているかのフラグを解除する
        /// </summary>
        private void ClearThumbnailCreatedInfo()
        {
            // With no items, neither the flags nor isFinishedAllThumbnailing are touched.
            if (this.Items.Count > 0)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    FileListViewItemInfo itemInfo = this.Items[i].Tag as FileListViewItemInfo;
                    itemInfo.HasMakedThumbnail = false;
                }
                // 全部終わったフラグクリア
                isFinishedAllThumbnailing = false;
            }
        }

        /// <summary>
        /// サムネイルをひとつ作って、
        /// 終わったら完了処理を行う
        /// </summary>
        private void CreateThumbnail()
        {
            // A null target means every item has its thumbnail. The flag then lets UpdateItem,
            // AddNewItem and RenameItem restart the chain.
            string targetFilePath = this.GetThumbTargetFilePath();
            if (targetFilePath == null)
            {
                // サムネイル作成完了したので終了
                isFinishedAllThumbnailing = true;
                return;
            }

            // Room is left for padding, the frame line and the shadow on each side. For example, a
            // 96x96 cell requests at most 96-(2+1+2)*2 = 86 pixels per side.
            System.Drawing.Size thumbSize = new Size(this.thumbnailSize.Width - (this.thumbPadding.Width + 1 + thumbShadowWidth) * 2, this.thumbnailSize.Height - (this.thumbPadding.Height + 1 + thumbShadowWidth) * 2);
            // FinishMakeThumbnail is the callback, which keeps the one-at-a-time chain going.
            this.ThumbWithThread.CreateThumbnail(this.Thumbnailers, targetFilePath, thumbSize, false, FinishMakeThumbnail);
        }

        /// <summary>
        /// サムネイル作成対象のファイルパスを取得する
        /// </summary>
        /// <returns>対象がない場合はnull</returns>
        private string GetThumbTargetFilePath()
        {
            // The chosen item is stored in thumbTargetItem so that FinishMakeThumbnail knows where
            // the finished image belongs. Without a CurrentPidl an empty string, not null, is
            // returned, so the chain does not end there.
            int index = this.GetThmbTargetItemIndex();
            if (index == -1)
            {
                return null;
            }

            thumbTargetItem = this.Items[index];

            string filePath = "";
            if (thumbTargetItem != null && CurrentPidl != null)
            {
                FileListViewItemInfo itemInfo = thumbTargetItem.Tag as FileListViewItemInfo;
                FileInfo fileInfo = itemInfo.FileInfo;
                Pidl pidl = fileInfo.Pidl;

                using (Pidl cpidl = this.CurrentPidl + pidl)
                {
                    filePath = cpidl.PathName;
                }
            }
            return filePath;
        }

        /// <summary>
        /// サムネイル作成対象のアイテムインデックスを取得する
        ///  ラージアイコンのときは表示中のアイテムのうち一番左上を起点にする
        /// </summary>
        /// <returns>アイテムインデックス 対象がない場合は-1 </returns>
        private int GetThmbTargetItemIndex()
        {
            // The start point depends on the view. SmallIcon and LargeIcon use the item nearest
            // the top-left, List and Details use TopItem, and Tile, or any exception, starts at 0.
            // Visible items are therefore done first.
            if (this.Items.Count < 1) return -1;

            int next = 0;

            try
            {
                ListViewItem item = null;
                if (this.View == System.Windows.Forms.View.SmallIcon || this.View == View.LargeIcon)
                {
                    item = this.FindNearestItem(SearchDirectionHint.Right, -1, -1);
                }
                else if (this.View == View.List || this.View == View.Details)
                {
                    item = this.TopItem;
                }
                if (item != null)
                {
                    next = item.Index;
                }
            }
            catch (Exception) { }

            // The search wraps around from the start point. For example, with 5 items, a start of
            // 3 and only item 1 unfinished, it checks 3, 4, 0 and 1 and returns 1. After a full
            // cycle with nothing found it returns -1.
            int start = next;
            do
            {
                FileListViewItemInfo itemInfo = this.Items[next].Tag as FileListViewItemInfo;
                if (itemInfo.HasMakedThumbnail == false)
                {
                    return next;
                }
                next++;
                next = next < this.Items.Count ? next : 0;
            }
            while (next != start);

            return -1;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// ListViewのカラムクリック時にソートアイコンの向きを反転させます
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Columns beyond the four tracked ones are not sorted.
            if (e.Column >= colSortInfo.Length)
            {
                return;
            }

            // Ascending turns into Descending, and both None and Descending turn into Ascending.
            // So the first click on a column always sorts it in ascending order.
            if (colSortInfo[e.Column] == SortOrder.Ascending)
            {
                colSortInfo[e.Column] = SortOrder.Descending;
                ListViewExtensions.SetSortIcon(this, e.Column, SortOrder.Descending);
            }
            else
            {
                colSortInfo[e.Column] = SortOrder.Ascending;
                ListViewExtensions.SetSortIcon(this, e.Column, SortOrder.Ascending);
            }

            // Whether the open folder is the computer folder is worked out here and passed to the
            // comparer.
            bool isMyComputer = false;
            using (Pidl comPidl = Pidl.CreateFromSpecialFolder(Environment.SpecialFolder.MyComputer))
            {
                isMyComputer = (comPidl != null && CurrentPidl == comPidl);
            }

            if (CurrentPidl != null)
            {
                // The comparer gets its own clone because ResetControl disposes CurrentPidl.
                // Assigning ListViewItemSorter sorts the items immediately.
                this.ListViewItemSorter = new ListViewItemComparer(e.Column, colSortInfo[e.Column], isMyComputer, CurrentPidl.Clone());
            }

            base.OnColumnClick(e);
        }

        /// <summary>
        /// ウィンドウ作成時にエクスプローラー風のテーマを適用します。
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The Explorer theme is applied as the window is created, before the base handling of
            // the same message.
            if (m.Msg == WM_CREATE)
            {
                NativeMethods.SetWindowTheme(this.Handle, "Explorer", null);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// リストを更新
        /// </summary>
        /// <param name="e"></param>
        internal void DifferenceUpdate(FileSystemEventArgs e)
        {
            // While the error label is shown the list is not trusted, so every change is ignored.
            // e.Name is the name relative to the folder and is what FindItemByFileName matches.
            if (this.errorLabel.Visible)
            {
                return;
            }

            switch (e.ChangeType)
            {
                case System.IO.WatcherChangeTypes.Changed:
                    this.UpdateItem(e.Name);
                    break;
                case System.IO.WatcherChangeTypes.Created:
                    this.AddNewItem(e.FullPath, e.Name);
                    break;
                case System.IO.WatcherChangeTypes.Deleted:
                    this.DeleteItem(e.Name);
                    break;
                case System.IO.WatcherChangeTypes.Renamed:
                    RenamedEventArgs renamedEventArgs = (RenamedEventArgs)e;
                    this.RenameItem(renamedEventArgs.OldName, e.Name, e.FullPath);
                    break;
                // The combined Created|Deleted value is ignored, and any other change type matches
                // no case.
                case System.IO.WatcherChangeTypes.Created | System.IO.WatcherChangeTypes.Deleted:
                    break;
            }
        }

        /// <summary>
        /// 現在の一覧表示からSearchFileNameにマッチするアイテム取得
        /// </summary>
        /// <param name="searchFileName"></param>
        /// <returns></returns>
        private ListViewItem FindItemByFileName(string searchFileName)
        {
            // Folders are matched by display name and files by their real file name taken from the
            // full path. Both comparisons ignore case, and the first match wins. Matching a file
            // needs CurrentPidl to be set.
            foreach (ListViewItem item in this.Items)
            {
                FileListViewItemInfo itemInfo = (FileListViewItemInfo)item.Tag;
                if (itemInfo.FileInfo.IsFolder)
                {
                    if (String.Compare(searchFileName, itemInfo.FileInfo.DisplayName, true) == 0)
                    {
                        return item;
                    }
                }
                else
                {
                    string fileName = "";
                    using (Pidl pidl = this.CurrentPidl + itemInfo.FileInfo.Pidl)
                    {
                        fileName = Path.GetFileName(pidl.PathName);
                    }

                    if (String.Compare(searchFileName, fileName, true) == 0)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// サムネイルを再描画を行う
        /// </summary>
        /// <param name="updateFileName"></param>
        internal void UpdateItem(string updateFileName)
        {
            // Refreshes the attributes, write time and, for files, the length in the item's
            // FileInfo, then marks the thumbnail stale. If the chain is still running it will
            // reach this item by itself, so it is restarted only when it had already finished.
            ListViewItem findItem = FindItemByFileName(updateFileName);
            if (findItem != null)
            {
                FileListViewItemInfo itemInfo = (FileListViewItemInfo)this.Items[findItem.Index].Tag;
                using (Pidl pidl = this.CurrentPidl + itemInfo.FileInfo.Pidl)
                {
                    // 属性を更新
                    SHFILEINFO shfi = new SHFILEINFO();
                    pidl.GetFileInfo(ref shfi, SHGFI.SHGFI_ATTRIBUTES);
                    itemInfo.FileInfo.FileAttribute = shfi.dwAttributes;

                    // 最終更新日と容量を更新
                    string path = pidl.PathName;
                    if (!String.IsNullOrEmpty(path))
                    {
                        itemInfo.FileInfo.UpdateTimeStamp = System.IO.File.GetLastWriteTime(path);
                    }
                    if (!itemInfo.FileInfo.IsFolder)
                    {
                        // This is the BCL System.IO.FileInfo, not the shell FileInfo alias used
                        // everywhere else in the file.
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                        itemInfo.FileInfo.FileSize = fileInfo.Length;
                    }
                }

                itemInfo.HasMakedThumbnail = false;
                if (isFinishedAllThumbnailing)
                {
                    isFinishedAllThumbnailing = false;
                    this.CreateThumbnail();
                }
            }
        }

        /// <summary>
        /// 新規作成されたファイルのアイテムを一覧の末尾に追加する
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <param name="createdFileName">作成されたファイル名</param>
        /// <returns>新規登録したアイテム 登録する必要がなかった場合はnull</returns>
        internal ListViewItem AddNewItem(string fullPath, string createdFileName)
        {
            // 同じ名前のアイテムがある場合は追加しない
            if (FindItemByFileName(createdFileName) != null)
            {
                return null;
            }

            // A cheap early filter run before any Pidl is created. For example, with {".png"},
            // "x.txt" is rejected here, while "x", "x.lnk" or any name checked with no filter goes
            // on to the checks below.
            string extensionName = Path.GetExtension(fullPath).ToLower();
            if (String.IsNullOrEmpty(extensionName) == false &&                 // 拡張子あり
                String.Compare(extensionName, ".lnk", true) != 0 &&             // がショートカットではない
                ExtensionList != null &&                                         // 全表示検索状態じゃない
                !ExtensionList.Contains(extensionName))                          // 抽出拡張子にマッチしない
            {
                return null;
            }
            try
            {
                using (Pidl pidl = Pidl.CreateFromFilePath(fullPath))
                {
                    // ファイルスタンプなどを取得
                    FileInfo fileInfo = FileEnumeration.GetFileInfo(pidl);
                    // The shell could not describe the path, so no item is added.
                    if (fileInfo == null)
                    {
                        return null;
                    }

                    if (fileInfo.IsHidden)
                    {
                        // 非表示属性のファイルは対象外
                        return null;
                    }
                    if (fileInfo.IsFolder == true && HideFolder == true)
                    {
                        // フォルダ非表示の場合は生成しない
                        fileInfo.Dispose();
                        return null;
                    }
                    // Second filter pass for files only. An extensionless file is rejected now,
                    // while an extensionless folder is still allowed.
                    if (fileInfo.IsFolder == false && ExtensionList != null)
                    {            // ファイル表示かつ検索条件
                        if (String.IsNullOrEmpty(extensionName))
                        {    // 拡張子なし
                            fileInfo.Dispose();
                            return null;
                        }
                        if (String.Compare(extensionName, ".lnk", true) != 0 &&    // 拡張子がショートカットではない
                            !ExtensionList.Contains(extensionName))         // 抽出拡張子にマッチしない
                        {
                            fileInfo.Dispose();
                            return null;
                        }
                    }

                    // 条件をクリアしているファイル
                    ListViewItem item = CreateItem(fileInfo, "");

                    // アイテム＆画像生成
                    if (this.Items.Count <= 0)
                    {
                        // The first item added to an empty list hides the empty label.
                        this.emptyLabel.Visible = false;
                    }
                    // The item is appended at the end of the list.
                    this.Items.Add(item);

                    ((FileListViewItemInfo)item.Tag).LargeIconIndex = this.largeImageList.ImageList.Images.Count;
                    // The new item's slot is the current image count, and exactly one image is
                    // appended below. This keeps the one-image-per-item rule that DeleteItem's
                    // index shifting relies on.
                    if (this.View == View.Tile || this.View == View.LargeIcon)
                    {
                        item.ImageIndex = ((FileListViewItemInfo)item.Tag).LargeIconIndex;
                    }

                    this.largeImageList.Add(MakeLargeIconImage(fileInfo.IconIndex, fileInfo.OverlayIconIndex));

                    // サムネイル作成が完了していれば再開する
                    if (isFinishedAllThumbnailing)
                    {
                        isFinishedAllThumbnailing = false;
                        this.CreateThumbnail();
                    }

                    return item;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 一覧からファイルアイテムを削除する
        /// </summary>
        /// <param name="deleteFileName"></param>
        private void DeleteItem(string deleteFileName)
        {
            // Removes the item's image, shifts every higher LargeIconIndex down by one, disposes
            // the item's FileInfo and removes the item. For example, deleting slot 2 out of 5
            // turns slots 3 and 4 into 2 and 3.
            ListViewItem findItem = this.FindItemByFileName(deleteFileName);
            if (findItem != null)
            {
                // イメージリストから該当アイコンを削除
                FileListViewItemInfo itemInfo = (FileListViewItemInfo)findItem.Tag;

                if (this.largeImageList != null && itemInfo.LargeIconIndex < this.largeImageList.ImageList.Images.Count)
                {
                    this.largeImageList.ImageList.Images.RemoveAt(itemInfo.LargeIconIndex);
                }

                // 削除したアイコンより後ろにあるアイコンは位置が一つ前に移動するので、
                // インデックスを詰めておく。
                foreach (ListViewItem item in this.Items)
                {
                    FileListViewItemInfo info = (FileListViewItemInfo)item.Tag;
                    if (info.LargeIconIndex > itemInfo.LargeIconIndex)
                    {
                        info.LargeIconIndex--;
                    }
                }

                // アイテム削除
                FileListViewItemInfo itemInfo2 = (FileListViewItemInfo)this.Items[findItem.Index].Tag;
                itemInfo2.FileInfo.Dispose();
                this.Items.RemoveAt(findItem.Index);

                // 一覧にアイテムを含まない場合
                if (this.Items.Count <= 0)
                {
                    this.emptyLabel.Visible = true;
                }

                // The images shifted position, so every item's ImageIndex is reapplied for the
                // current view.
                this.RenumberingImageIndex(this.View);
            }
        }

        /// <summary>
        /// ファイル名を変更する 同じ場所内での名称変更を想定
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <param name="newFullPath"></param>
        internal void RenameItem(string oldName, string newName, string newFullPath)
        {
            // An unknown old name is treated as a new entry and goes through AddNewItem's filters.
            // A known file may be removed when its new name fails the filter. Otherwise the
            // entry's Pidl and shell data are refreshed in place.
            ListViewItem findItem = this.FindItemByFileName(oldName);

            // 絞り込み状態による一覧対象外を考慮
            string extensionName = Path.GetExtension(newName).ToLower();

            // 新規ファイルの場合
            if (findItem == null)
            {
                // With no filter the second test below is always true, so any new name is offered
                // to AddNewItem, which applies its own checks. A .lnk that points to a folder is
                // offered even when the filter does not list ".lnk".
                if (this.HideFolder == false && Directory.Exists(newFullPath))
                {
                    // フォルダを一覧に入れるよ
                    this.AddNewItem(newFullPath, newName);
                    return;
                }
                else if (String.Compare(extensionName, ".lnk", true) == 0 && FileEnumeration.IsLinkFileToFolder(newFullPath) == true ||
                    (this.ExtensionList != null && ExtensionList.Contains(extensionName) || this.ExtensionList == null))
                {
                    // リンクファイルかつフォルダへのリンクもしくはリンクファイルでない場合
                    this.AddNewItem(newFullPath, newName);
                    return;
                }
            }
            else
            {
                // 更新ファイルの場合
                FileListViewItemInfo info = (FileListViewItemInfo)this.Items[findItem.Index].Tag;
                // A file is removed when its new name is a .lnk that does not point to a folder,
                // or when a filter is active and the new extension is missing or not listed. For
                // example, with {".jpg"}, renaming "a.jpg" to "a.txt" removes the item, while
                // "a.JPG" keeps it because the extension is lowercased first.
                if (!info.FileInfo.IsFolder)
                {
                    if (String.Compare(extensionName, ".lnk", true) == 0 && FileEnumeration.IsLinkFileToFolder(newFullPath) == false ||
                        (this.ExtensionList != null &&                                                                              // 絞り込み中
                        ((String.IsNullOrEmpty(extensionName) == false &&                                                           // 拡張子があり
                        String.Compare(extensionName, ".lnk") != 0 &&                                                              // リンクではなく
                        this.ExtensionList.Contains(extensionName) == false) || String.IsNullOrEmpty(extensionName) == true)))      // 拡張子フィルター外
                    {
                        // フォルダへのリンクでない場合
                        // またはフィルター対照外だった場合
                        this.DeleteItem(oldName);
                        return;
                    }
                }

                // 記憶を更新
                try
                {
                    // The item's relative Pidl is replaced by the tail of the new full Pidl, after
                    // the old one is disposed.
                    using (Pidl pidl = Pidl.CreateFromFilePath(newFullPath))
                    {
                        // Pidlを更新
                        info.FileInfo.Pidl.Dispose();
                        info.FileInfo.Pidl = pidl.TailPidl;

                        // FileInfoを更新
                        SHFILEINFO shFileInfo = new SHFILEINFO();
                        pidl.GetFileInfo(ref shFileInfo, SHGFI.SHGFI_ICON | SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_SYSICONINDEX | SHGFI.SHGFI_OVERLAYINDEX);

                        // ↑でアイコンを取得しただけなので自前で破棄
                        if (shFileInfo.hIcon != IntPtr.Zero)
                        {
                            Pidl.DestroyIcon(shFileInfo.hIcon);
                        }

                        // 下位24ビットがアイコンのインデックス、上位8ビットがオーバーレイのインデックス
                        info.FileInfo.IconIndex = shFileInfo.iIcon & 0x00FFFFFF;
                        // For example, an iIcon of 0x02000015 gives icon 21 and overlay 2.
                        info.FileInfo.OverlayIconIndex = shFileInfo.iIcon >> 24;
                        info.FileInfo.FileType = shFileInfo.szTypeName;
                        info.FileInfo.DisplayName = info.FileInfo.Pidl.DisplayName;
                    }

                }
                catch (Exception)
                {
                    // If the shell lookup fails, the item's text and image are left unchanged.
                    return;
                }

                // The new text is the shell display name. Leading-digit stripping is not applied
                // again here.
                this.Items[findItem.Index].Text = info.FileInfo.DisplayName;

                // Only files get a fresh icon in their slot and a stale thumbnail flag. A renamed
                // folder keeps its image.
                if (!info.FileInfo.IsFolder)
                {
                    //新しいサムネイル画像を生成して入れ替え（ラージアイコン）
                    this.largeImageList.Replace(MakeLargeIconImage(info.FileInfo.IconIndex, info.FileInfo.OverlayIconIndex), info.LargeIconIndex);

                    // 新しいサムネイルの作成が必要である
                    info.HasMakedThumbnail = false;
                    if (this.isFinishedAllThumbnailing)
                    {
                        this.isFinishedAllThumbnailing = false;
                        this.CreateThumbnail();
                    }
                }
            }
        }

        /// <summary>
        /// 選択した項目のパスを取得する
        /// </summary>
        /// <param name="openPath">開くパス</param>
        /// <param name="openPidl">開くPidl</param>
        internal void GetSelectedItemOpenPath(out string openPath, out Pidl openPidl)
        {
            // Needs at least one selected item. A folder returns SelectedPidl, which the caller
            // then owns. A .lnk file returns its target. Any other file leaves openPidl null and
            // openPath empty.
            openPidl = null;
            openPath = "";

            FileListViewItemInfo itemInfo;
            if (this.IsSelectedFolder == true)
            {
                openPidl = this.SelectedPidl;
                openPath = openPidl.PathName;
                return;
            }

            itemInfo = (FileListViewItemInfo)this.SelectedItems[0].Tag;
            using (Pidl pidl = CurrentPidl + itemInfo.FileInfo.Pidl)
            {
                //リンクファイルの場合はリンク先に飛ばす
                string path = pidl.PathName;
                string extension = Path.GetExtension(path);
                if (String.Compare(extension, ".lnk", true) == 0)
                {
                    using (ShellLink link = new ShellLink(path))
                    {
                        IntPtr list = IntPtr.Zero;
                        link.GetIDList(out list);

                        if (list != IntPtr.Zero)
                        {
                            // The ID list returned by the link is wrapped in a Pidl and handed to
                            // the caller as openPidl.
                            Pidl tmpPidl = new Pidl(list);

                            openPidl = tmpPidl;
                            openPath = openPidl.PathName;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Enumeration is stopped even when disposing is false. ResetControl and the disposal
            // of the thumbnail job run only when disposing is true, because they touch managed
            // objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            //列挙の終了
            enumerator.StopEnumeration();

            if (disposing == true)
            {
                ResetControl();

                if (ThumbWithThread != null)
                {
                    ThumbWithThread.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileListView));
            this.emptyLabel = new System.Windows.Forms.Label();
            this.waitPictBox = new System.Windows.Forms.PictureBox();
            this.errorLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.waitPictBox)).BeginInit();
            this.SuspendLayout();
            // 
            // emptyLabel
            // 
            resources.ApplyResources(this.emptyLabel, "emptyLabel");
            this.emptyLabel.BackColor = System.Drawing.Color.Transparent;
            this.emptyLabel.Name = "emptyLabel";
            // 
            // waitPictBox
            // 
            resources.ApplyResources(this.waitPictBox, "waitPictBox");
            this.waitPictBox.BackColor = System.Drawing.Color.Transparent;
            this.waitPictBox.Name = "waitPictBox";
            this.waitPictBox.TabStop = false;
            // 
            // errorLabel
            // 
            resources.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.Name = "errorLabel";
            // 
            // FileListView
            // 
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.waitPictBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
