using TelbeRo.Common.Shell;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// FileListView の各アイテムの Tag に持たせる情報
    /// </summary>
    internal class FileListViewItemInfo
    {
        /// <summary>
        /// ファイル情報。アイテムが所有し、アイテム削除時に破棄される。
        /// </summary>
        internal FileInfo FileInfo;

        /// <summary>
        /// サムネイルを作成済みか
        /// </summary>
        internal bool HasMakedThumbnail;

        /// <summary>
        /// ラージアイコンイメージリスト内のインデックス
        /// </summary>
        internal int LargeIconIndex;
    }
}
