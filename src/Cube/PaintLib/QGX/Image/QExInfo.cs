/*
 * Holds three switches that QLayerSerializer.Store reads to decide which compression to try:
 * FileAutoType gates run-length, dither and 24-bit Huffman, and FileBitCount gates 8-bit Huffman.
 */
using TelbeRo.Cube.PaintLib.QGX.Utility;

namespace TelbeRo.Cube.PaintLib.QGX.Image
{
    /// <summary>
    /// 拡張情報クラス
    /// </summary>
    public class QExInfo
    {
        /// <summary> 現在のファイル情報を自動的に使う </summary>
        public virtual bool FileAutoType { get; set; }

        /// <summary> 現在のファイル情報を自動的に使う </summary>
        public virtual bool FileBitCount { get; set; }

        ///<summary> レイヤーマスクはアイコン情報も保持する </summary>
        public virtual bool FileIcon { get; set; }

        public QExInfo()
        {
            Init();
        }

        /// <summary>
        /// Sets every switch to true. The constructor and Dispose both call this, so a disposed
        /// instance goes back to these defaults.
        /// </summary>
        public virtual void Init()
        {
            FileAutoType = true;
            FileBitCount = true;
            FileIcon = true;
        }

        public virtual void Dispose()
        {
            Init();
        }
    }
}
