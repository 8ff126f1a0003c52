/*
 * Orders FileListView items by reading the FileInfo held in each item's FileListViewItemInfo Tag.
 * Folders come before files. After that, the value of the chosen column decides, and ties or
 * columns with no case fall back to the name. The result is negated for descending order. The
 * folder test returns before that negation, so folders stay on top in both directions.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelbeRo.Common.Shell;
using FileInfo = TelbeRo.Common.Shell.FileInfo;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// FileListView のアイテムを列の内容で並べ替える。フォルダーは常にファイルより先。
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        private int column;
        private SortOrder order;
        private bool isMyComputer;
        private Pidl folder;

        /// <param name="column">並べ替える列(FileListView.FileListCol)</param>
        /// <param name="order">並べ替えの向き</param>
        /// <param name="isMyComputer">マイコンピュータを表示中か</param>
        /// <param name="folder">表示中のフォルダーのPidl。このインスタンスが所有する。</param>
        internal ListViewItemComparer(int column, SortOrder order, bool isMyComputer, Pidl folder)
        {
            this.column = column;
            this.order = order;
            this.isMyComputer = isMyComputer;
            this.folder = folder;
        }

        public int Compare(object x, object y)
        {
            // The casts expect every item's Tag to be a FileListViewItemInfo; any other Tag makes
            // the cast throw InvalidCastException.
            FileInfo a = ((FileListViewItemInfo)((ListViewItem)x).Tag).FileInfo;
            FileInfo b = ((FileListViewItemInfo)((ListViewItem)y).Tag).FileInfo;

            // フォルダーが先
            if (a.IsFolder != b.IsFolder)
            {
                return a.IsFolder ? -1 : 1;
            }

            int result;
            switch ((FileListView.FileListCol)column)
            {
                case FileListView.FileListCol.Filesize:
                    result = a.FileSize.CompareTo(b.FileSize);
                    break;
                case FileListView.FileListCol.Filetype:
                    // The third argument true makes the comparison ignore case, so "JPEG" and
                    // "jpeg" compare equal and fall through to the name.
                    result = String.Compare(a.FileType, b.FileType, true);
                    break;
                case FileListView.FileListCol.UpdTime:
                    result = a.UpdateTimeStamp.CompareTo(b.UpdateTimeStamp);
                    break;
                // Any other column, such as the name column, gives 0 here, so CompareName alone
                // decides the order.
                default:
                    result = 0;
                    break;
            }

            // 同じ値なら名前順
            if (result == 0)
            {
                result = CompareName(a, b);
            }

            // Example: sizes 10 and 20 give -1, so a comes first in ascending order. In descending
            // order the result becomes 1 and b comes first.
            return (order == SortOrder.Descending) ? -result : result;
        }

        /// <summary>
        /// 名前で比較する。マイコンピュータではドライブ文字の順にするためパスで比較する。
        /// </summary>
        private int CompareName(FileInfo a, FileInfo b)
        {
            if (isMyComputer)
            {
                // Each item's Pidl is joined with the shown folder's Pidl so that PathName can be
                // compared. Both joined Pidls are disposed when the comparison ends.
                using (Pidl pidlA = folder + a.Pidl)
                using (Pidl pidlB = folder + b.Pidl)
                {
                    return String.Compare(pidlA.PathName, pidlB.PathName, true);
                }
            }
            return String.Compare(a.DisplayName, b.DisplayName, true);
        }
    }
}
