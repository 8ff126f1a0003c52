using System.Drawing;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// ファイルのサムネイルを作成するクラスのインターフェース
    /// </summary>
    internal interface IFileThumbnailer
    {
        /// <summary>
        /// サポートするファイルの拡張子一覧(小文字、ドット付き)を取得する
        /// </summary>
        string[] GetSupportedExts();

        /// <summary>
        /// ファイルのサムネイルを作成する。作成できない場合はnull。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="thumbLimitSize">サムネイルの最大サイズ</param>
        /// <param name="stretch">最大サイズまで拡大するか</param>
        Image CreateThumbnail(string filePath, Size thumbLimitSize, bool stretch);
    }
}
