/*
 * Builds a scaled Bitmap thumbnail of a .qgx file for the file-thumbnail interface.
 * CreateThumbnail returns null unless the file exists and has a supported extension. Otherwise it
 * loads the image through QBitmapReader and, when the image is a Bitmap, passes it with the value
 * from JpegUtility.GetOrientation to RotateByOrientation. It then redraws the image at a size that
 * fits thumbLimitSize and keeps the aspect ratio.
 */
using TelbeRo.Common.Imaging;
using TelbeRo.Cube.PaintLib.QGX.WinForms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace TelbeRo.Cube.Common.File
{
    /// <summary>
    /// qgxファイルサムネイラー
    /// </summary>
    class QGXFileThumbnailer : TelbeRo.Common.File.IFileThumbnailer
    {
        private static string[] ImgExtensions = new string[] { ".qgx" };

        /// <summary>
        /// サポートするファイルの拡張子一覧を取得する
        /// </summary>
        /// <returns>サポートするファイルの拡張子一覧</returns>
        public string[] GetSupportedExts() => ImgExtensions;

        /// <summary>
        /// ファイルがサポートされているか
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>サポートされていればtrue</returns>
        private bool IsSupported(string filePath) =>
            System.IO.File.Exists(filePath) && System.Linq.Enumerable.Contains(ImgExtensions, Path.GetExtension(filePath).ToLower());

        /// <summary>
        /// ファイルのサムネイルを作成する
        /// </summary>
        /// <param name="filePath">サムネイルを作成するファイルのパス</param>
        /// <param name="thumbLimitSize">ファイルのアイコンに表示されるサムネイルの縦横サイズ（ピクセル数）</param>
        /// <param name="stretch">拡大するか</param>
        /// <returns>サムネイル</returns>
        public Image CreateThumbnail(string filePath, System.Drawing.Size thumbLimitSize, bool stretch)
        {
            if (!this.IsSupported(filePath))
            {
                return null;
            }
            using (var srcImg = QBitmapReader.LoadQGX(filePath, true))
            {
                if (srcImg is Bitmap)
                {
                    int orientation = JpegUtility.GetOrientation((Bitmap)srcImg);
                    JpegUtility.RotateByOrientation((Bitmap)srcImg, orientation);
                }
                // 最大サイズに対する縮小率
                float ratio = Math.Min(
                                (float)thumbLimitSize.Width / (float)srcImg.Width,
                                (float)thumbLimitSize.Height / (float)srcImg.Height);

                // 設定がNoneならば１倍に上書き
                if (stretch == false && ratio > 1f)
                {
                    ratio = 1f;
                }

                // Example: a 400x200 image with a 100x100 limit gives ratios 0.25 and 0.5, takes
                // 0.25 and yields 100x50. Without stretch, a 50x40 image keeps ratio 1 instead of
                // 2. Math.Max keeps each side at least 1 pixel for very thin images.
                int width = Math.Max((int)(srcImg.Width * ratio), 1);
                int height = Math.Max((int)(srcImg.Height * ratio), 1);

                // The returned bitmap belongs to the caller; only the source image is disposed
                // here.
                var dstImage = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(dstImage))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(srcImg, 0, 0, width, height);
                }
                return dstImage;
            }
        }
    }
}
