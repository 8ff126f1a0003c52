/*
 * Shows the files of one folder as checkable tiles with thumbnails. StartEnumeration opens the
 * folder and starts a background file enumeration whose callback, FinishFileEnumeration, rebuilds
 * the items from files with allowed extensions using shell icons as placeholders. It then raises
 * OnEndFileEnumeration and begins thumbnail creation. Thumbnails are made one at a time: each
 * completion stores the image, redraws that tile, raises OnEndCreateThumbnail and starts the next
 * file. Clicks toggle Checked, and CheckedChanged keeps CheckedIndexes in step and raises
 * CheckedItemsCountChanged.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Shell;
using TelbeRo.Common.File;
using TelbeRo.Common.Drawing;
using TelbeRo.Common.Gdi;

namespace TelbeRo.Cube.Common.Pocket
{
	/// <summary>
	/// IndexPrintTargetView の概要の説明です。
	/// </summary>
	public partial class IndexPrintTargetView : TileView
	{
    /// <summary>
    /// 影
    /// </summary>
    internal static RectangularDropShadow Shadow = new RectangularDropShadow(4, 0.25f);

    /// <summary>
    /// 使用アイテムリスト
    /// </summary>
    List<IndexPrintTargetViewItem> items = new List<IndexPrintTargetViewItem>();
    internal List<IndexPrintTargetViewItem> Items
    {
      get { return this.items; }
      set { this.items = value; }
    }

    /// <summary>
    /// チェックのインデックスリスト
    /// </summary>
    SortedList<int, int> checkedIndexes = new SortedList<int, int>();
    /// <summary>
    /// Used as a sorted set of checked item indexes; key and value are both the index, so the keys
    /// list checked items in ascending order.
    /// </summary>
    internal SortedList<int, int> CheckedIndexes
    {
      get { return this.checkedIndexes; }
    }

    /// <summary>
    /// 対応しているサムネイル作成クラス
    /// </summary>
    internal FileThumbnailers Thumbnailers = new FileThumbnailers();

    /// <summary>
    /// スレッド式サムネイル作成
    /// </summary>
    FileThumbnailersThread ThumbWithThread = new FileThumbnailersThread();

    /// <summary>
    /// ファイル列挙
    /// </summary>
    FileEnumeration enumerator = new FileEnumeration();

    /// <summary>
    /// 列挙対象フォルダのPIDL
    /// </summary>
    Pidl pidl;

    /// <summary>
    /// サムネイル作成中のアイテムインデックス
    /// </summary>
    int thumbTargetItemIndex = -1;

    /// <summary>
    /// チェック個数変更通知
    /// </summary>
    public event EventHandler CheckedItemsCountChanged;

    /// <summary>
    /// サムネイルのサイズ(エリアのサイズ)
    /// </summary>
    Size thumbnailAreaSize = new Size(120, 93);

    /// <summary>
    /// サムネイルの大きさ
    /// </summary>
    Size thumbnailSize = Size.Empty;
    internal Size ThumbnailSize
    {
      get { return this.thumbnailSize; }
      set { this.thumbnailSize = value; }
    }

    /// <summary>
    /// サムネイル埋め込みの空き
    /// </summary>
    readonly Size thumbPadding = new Size(6, 6);

    /// <summary>
    /// 使用を許可する拡張子リスト
    /// </summary>
    internal HashSet<string> ExtensionList { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public IndexPrintTargetView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

      this.ItemSize = new Size(140, 140);
      this.ItemInterval = new Size(5, 5);
      this.ViewPadding = new Size(5, 5);

      // With the 120x93 area and 6-pixel padding, this gives 108x81, leaving a margin inside the
      // placeholder area.
      this.ThumbnailSize = new Size(this.thumbnailAreaSize.Width - (this.thumbPadding.Width * 2), this.thumbnailAreaSize.Height - (this.thumbPadding.Width * 2));
		}

    /// <summary>
    /// 描画
    /// </summary>
    /// <param name="pe"></param>
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
    }

    /// <summary>
    /// 項目をクリック
    /// </summary>
    /// <param name="index"></param>
    protected override void OnItemClick(int index)
    {
      this.Items[index].Checked = !this.Items[index].Checked;
    }

    /// <summary>
    /// 項目を描画
    /// </summary>
    /// <param name="index"></param>
    /// <param name="g"></param>
    /// <param name="rect"></param>
    /// <param name="hover"></param>
    /// <param name="push"></param>
    protected override void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool push)
    {
      if (index < this.Count) {
        this.Items[index].Draw(g, rect, hover, push);
      }
    }

    /// <summary>
    /// アイテムのクリア
    /// </summary>
    void ClearItems()
    {
      // Each item is disposed before the list is emptied. The checked set is cleared because its
      // indexes would no longer match, and a Count of zero leaves the tile view with no tiles.
      foreach (IndexPrintTargetViewItem item in this.items) {
        if (item != null) {
          item.Dispose();
        }
      }

      this.items.Clear();
      this.checkedIndexes.Clear();
      this.Count = 0;
    }
    bool isSozai; //宋材扱い

    /// <summary>
    /// フォルダのファイルリスト作成開始
    /// </summary>
    /// <param name="folderPath"></param>
    internal void StartEnumeration(string folderPath, bool isSozai = false)
    {
      this.isSozai = isSozai;
      try {
        if (this.pidl!=null) {
          this.pidl.Dispose();
        }
        this.pidl = Pidl.CreateFromFilePath(folderPath);

        // 最初だけ直接呼び出してフォルダアイテムがあるか確認。
        using (ShellFolder sFolder = this.pidl.CreateShellFolder()) {
          // Opening the folder's enumerator here makes an unreadable folder throw synchronously
          // inside this try, so the background enumeration is not started. The exception is
          // swallowed and the current items stay as they are.
          using (sFolder.CreateEnumIDList(this.Handle, SHCONTF.SHCONTF_FOLDERS)) {
          }
        }
        this.enumerator.EnumeratsFile(this.pidl, new FileEnumeration.EnumerationFinishDelegate(FinishFileEnumeration));
      }
      catch (Exception) {
      }
    }

    /// <summary>
    /// ファイルのリスト作成完了
    /// </summary>
    /// <param name="fileInfos"></param>
    void FinishFileEnumeration(FileInfos fileInfos)
    {
      // スレッド実行中
      if (this.enumerator.ThreadState != null) {
        // スレッド終了
        this.enumerator.StopEnumeration();
        // The items are rebuilt and listeners notified before thumbnail creation starts, so
        // OnEndFileEnumeration handlers see the full list before any thumbnail arrives.
        this.AddItems(fileInfos);

        if (this.OnEndFileEnumeration != null) {
          this.OnEndFileEnumeration();
        }

        this.CreateThumbnail();
      }
    }

    /// <summary>
    /// 項目を追加
    /// </summary>
    /// <param name="fileInfos"></param>
    void AddItems(FileInfos fileInfos)
    {
      this.ClearItems();

      if (fileInfos == null) { return; }

      // 拡張子でファイルフィルタリング
      HashSet<string> extensionList = this.ExtensionList;
      // IntersectWith changes the set that ExtensionList holds, so the property itself is narrowed
      // to the extensions Thumbnailers supports and stays narrowed for later calls.
      extensionList.IntersectWith(this.Thumbnailers.Extensions);

      //==============================
      // さむねイルを作成する箇所で余計なファイルをつくらないよう
      // FileInfos をチェックして拡張子が一致しないファイルをのぞく
      //------------------------------
      foreach (FileInfo fileInfo in fileInfos) {

        if (fileInfo.IsFolder == true) {
          continue;
        }

        string filepath = "";
        using (Pidl fileInfoPidl = this.pidl + fileInfo.Pidl) {
          filepath = fileInfoPidl.PathName;
        }
        // GetExtension keeps the leading dot, so "Photo.JPG" gives ".jpg", and only lowercase
        // dotted entries can match.
        string ext = System.IO.Path.GetExtension(filepath).ToLower();
        if (extensionList.Contains(ext) == false) {
          continue;
        }
        // フォルダの場合はここに引っかからない。

        IndexPrintTargetViewItem item = new IndexPrintTargetViewItem();
        item.Owner = this;
        string displayName=fileInfo.DisplayName;
        
        // OrgDisplayName keeps the unaltered name for sorting. When isSozai is set, the shown name
        // loses its leading digits, so "012photo" becomes "photo".
        item.OrgDisplayName = fileInfo.DisplayName;
        if (isSozai) {
          displayName=Regex.Replace(displayName,"^[0-9]+","");
        }
        item.DisplayName = displayName;

        if (this.pidl!=null) {
          using (Pidl fileInfoPidl = this.pidl + fileInfo.Pidl) {
            item.FilePath = fileInfoPidl.PathName;
          }
        }

        // このファイルに登録されているアイコン画像を作成
        Bitmap iconImage = new Bitmap(this.thumbnailAreaSize.Width, this.thumbnailAreaSize.Height);
        // The placeholder is the file's extra-large shell icon centred on a white 120x93 bitmap,
        // so a 48x48 icon lands at (36, 22). The bitmap is not disposed here because it becomes
        // the item's Thumbnail.
        using (ComImageList imageList = ComImageList.CreateExLargeImageList()) {
          using (Graphics g = Graphics.FromImage(iconImage)) {
            using (Image image = imageList.GetIconImage(fileInfo.IconIndex, (int)ComImageList.ILD.ILD_TRANSPARENT, fileInfo.OverlayIconIndex)) {
              g.Clear(Color.White);
              int x = (this.thumbnailAreaSize.Width - image.Width) / 2;
              int y = (this.thumbnailAreaSize.Height - image.Height) / 2;

              g.DrawImage(image, x, y);
              item.Thumbnail = iconImage;
            }
          }
        }

        this.Items.Add(item);
      }

      // The items are sorted case-insensitively by original name, then each Index is renumbered to
      // match its list position.
      this.Items.Sort(delegate (IndexPrintTargetViewItem item1, IndexPrintTargetViewItem item2) { return String.Compare(item1.OrgDisplayName, item2.OrgDisplayName, true); });
      for (int i = 0; i < this.Items.Count; i++) {
        this.Items[i].Index = i;
      }

      this.Count = this.Items.Count;
    }

    /// <summary>
    /// サムネイルの作成
    /// </summary>
    void CreateThumbnail()
    {
      // This also sets thumbTargetItemIndex, which FinishMakeThumbnail relies on. A null path
      // means no item is left, and the chain stops.
      string thumbTargetFilePath = this.GetThumbTargetFilePath();

      if (!String.IsNullOrEmpty(thumbTargetFilePath)) {
        this.ThumbWithThread.CreateThumbnail(this.Thumbnailers, thumbTargetFilePath, this.ThumbnailSize, false, new FileThumbnailersThread.MakeThumbnailFinishDelegate(FinishMakeThumbnail));
      }
    }

    /// <summary>
    /// サムネイル作成完了通知
    /// </summary>
    /// <param name="thread"></param>
    void FinishMakeThumbnail(System.Threading.Thread thread)
    {
      // Callbacks are handled only for a thread that ThumbWithThread still accepts; all others are
      // ignored.
      if (this.ThumbWithThread.IsEnableThread(thread)) {
        //スレッド終了
        this.ThumbWithThread.StopThread();

        // The detached image is disposed at the end of this block, so a clone is stored instead.
        // Whether or not an image came back, the item is then marked CreatedThumbnail, so each
        // file is attempted once.
        using (Image image = this.ThumbWithThread.DetatchImage) {
          if (image != null) {
            //サムネイル作成成功！
            if (this.Items[this.thumbTargetItemIndex].Thumbnail != null) {
              // If the item already has a Thumbnail, such as the icon placeholder, the item's
              // Dispose runs before the clone is assigned.
              this.Items[this.thumbTargetItemIndex].Dispose();
            }

            this.Items[this.thumbTargetItemIndex].Thumbnail = (Image)image.Clone();
          }
          else {
            //サムネイル作成失敗
            this.Items[this.thumbTargetItemIndex].BrokenImage = true;
          }
        }

        //サムネイル作成は一回だけ
        this.Items[this.thumbTargetItemIndex].CreatedThumbnail = true;

        // 描画
        this.DrawItem(this.thumbTargetItemIndex);

        // サムネイル作成完了イベント
        if (this.OnEndCreateThumbnail != null) {
          this.OnEndCreateThumbnail(this.thumbTargetItemIndex);
        }

        // 次のサムネイル。直列実行
        this.CreateThumbnail();
      }
    }

    /// <summary>
    /// サムネイル作成対象ファイルパス取得
    /// </summary>
    /// <returns></returns>
    string GetThumbTargetFilePath()
    {
      this.thumbTargetItemIndex = this.GetThmbTargetItemIndex();

      if (this.thumbTargetItemIndex == -1) {
        return null;
      }
      else {
        return this.Items[this.thumbTargetItemIndex].FilePath;
      }
    }

    /// <summary>
    /// サムネイル作成対象のアイテムを取得
    /// </summary>
    /// <returns></returns>
    int GetThmbTargetItemIndex()
    {
      // The search starts at the top-left visible tile and wraps past the end. With 5 items,
      // top-left 3 and items 3 and 4 done, it checks 3, 4, then 0 and returns 0. It returns -1
      // when the list is empty or every item is done.
      if (this.Items.Count < 1) { return -1; }

      int index = this.GetTopLeftItemIndex();
      int startIndex = index;

      do {
        if (this.Items[index].CreatedThumbnail == false) { return index; }

        index++;
        if (index >= this.Items.Count) { index = 0; }
      } while (index != startIndex);

      return -1;
    }

    /// <summary>
    /// チェックの変更実行
    /// </summary>
    /// <param name="index"></param>
    internal void CheckedChanged(int index)
    {
      // The guards keep repeated calls with the same state from changing the set; SortedList.Add
      // would throw on a duplicate key.
      if (this.Items[index].Checked) {
        if (this.CheckedIndexes.ContainsKey(index) == false) {
          this.CheckedIndexes.Add(index, index);
        }
      }
      else {
        if (this.CheckedIndexes.ContainsKey(index)) {
          this.CheckedIndexes.Remove(index);
        }
      }

      // The tile is redrawn and CheckedItemsCountChanged is raised on every call, even when the
      // set did not change.
      DrawItem(index);

      if (this.CheckedItemsCountChanged != null) {
        CheckedItemsCountChanged(this, new EventArgs());
      }
    }
	}
}
