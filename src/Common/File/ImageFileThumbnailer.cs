/*
 * Makes a scaled copy of a picture file that GDI+ can open, fitting it inside the limit size while
 * keeping its shape.
 */
using TelbeRo.Common.Imaging;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace TelbeRo.Common.File
{
    /// <summary>
    /// GDI+で読める画像ファイルのサムネイラー
    /// </summary>
    class ImageFileThumbnailer : IFileThumbnailer
    {
        /// <summary>
        /// Compared against the lower-cased extension, so ".JPG" also matches.
        /// </summary>
        private static string[] ImgExtensions = new string[] { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".emf", ".wmf" };

        /// <summary>
        /// サポートするファイルの拡張子一覧を取得する
        /// </summary>
        /// <returns>サポートするファイルの拡張子一覧</returns>
        public string[] GetSupportedExts() => ImgExtensions;

        /// <summary>
        /// ファイルのサムネイルを作成する
        /// </summary>
        /// <param name="filePath">サムネイルを作成するファイルのパス</param>
        /// <param name="thumbLimitSize">サムネイルの最大の縦横サイズ（ピクセル数）</param>
        /// <param name="stretch">拡大するか</param>
        /// <returns>サムネイル。対応しないファイルはnull</returns>
        public Image CreateThumbnail(string filePath, Size thumbLimitSize, bool stretch)
        {
            // The extension is lower-cased before the search, so any casing of a listed extension
            // passes this check.
            if (!System.IO.File.Exists(filePath) || Array.IndexOf(ImgExtensions, Path.GetExtension(filePath).ToLower()) < 0)
            {
                return null;
            }
            // Image.FromFile locks the file until the image is disposed, and the using block
            // releases it once the copy is drawn; a damaged file throws here.
            using (Image srcImg = Image.FromFile(filePath))
            {
                if (srcImg is Bitmap)
                {
                    // This runs before the size is read, so any change it makes to the bitmap's
                    // dimensions is reflected in the ratio.
                    JpegUtility.RotateByOrientation((Bitmap)srcImg, JpegUtility.GetOrientation((Bitmap)srcImg));
                }
                // 最大サイズに対する縮小率。拡大しない設定なら１倍まで
                float ratio = Math.Min((float)thumbLimitSize.Width / srcImg.Width, (float)thumbLimitSize.Height / srcImg.Height);
                // Example: a 400×200 image with a 100×100 limit gives min(0.25, 0.5) = 0.25, so
                // 100×50; a 50×20 image gives 2, which is capped at 1 when stretch is false.
                if (!stretch && ratio > 1f)
                {
                    ratio = 1f;
                }
                // Truncation can reach zero for a thin image, so each side is kept at 1 or more;
                // 1000×2 at ratio 0.1 gives 100×0, raised to 100×1.
                int width = Math.Max((int)(srcImg.Width * ratio), 1);
                int height = Math.Max((int)(srcImg.Height * ratio), 1);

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
