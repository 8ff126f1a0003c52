/*
 * Keeps an ordered list of thumbnail makers, starting with the image maker, and sends each file by
 * its extension to the first maker that lists it. Extensions gathers what all the makers support.
 * An exception thrown by a maker becomes a null result instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// サムネイラーの一覧。ファイルの拡張子に対応するサムネイラーでサムネイルを作成する。
    /// </summary>
    public class FileThumbnailers
    {
        /// <summary>
        /// Order decides which maker wins when two claim the same extension; the image maker added
        /// by the constructor is always first.
        /// </summary>
        private List<IFileThumbnailer> thumbnailers = new List<IFileThumbnailer>();

        /// <summary>
        /// 画像ファイルのサムネイラーを登録して作成する。その他の形式は Add で追加する。
        /// </summary>
        internal FileThumbnailers()
        {
            thumbnailers.Add(new ImageFileThumbnailer());
        }

        /// <summary>
        /// サムネイラーを追加する
        /// </summary>
        internal void Add(IFileThumbnailer thumbnailer)
        {
            thumbnailers.Add(thumbnailer);
        }

        /// <summary>
        /// サムネイルを作成できる拡張子の一覧(小文字、ドット付き、重複なし)
        /// </summary>
        internal string[] Extensions
        {
            get
            {
                return thumbnailers.SelectMany(t => t.GetSupportedExts()).Select(ext => ext.ToLower()).Distinct().ToArray();
            }
        }

        /// <summary>
        /// 拡張子に対応する最初のサムネイラーでサムネイルを作成する。
        /// 対応するサムネイラーがない場合や、ファイルが壊れている場合はnull。
        /// </summary>
        internal Image CreateThumbnail(string filePath, Size thumbLimitSize, bool stretch)
        {
            string extension = Path.GetExtension(filePath);
            foreach (IFileThumbnailer thumbnailer in thumbnailers)
            {
                foreach (string ext in thumbnailer.GetSupportedExts())
                {
                    // The comparison ignores case, so ".JPG" finds a maker that lists ".jpg".
                    if (String.Compare(ext, extension, true) == 0)
                    {
                        try
                        {
                            // Only the first matching maker is tried; if it throws or returns
                            // null, later makers for the same extension are not asked.
                            return thumbnailer.CreateThumbnail(filePath, thumbLimitSize, stretch);
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                }
            }
            return null;
        }
    }
}
