/*
 * Saves a bitmap as PNG by searching the installed GDI+ encoders for the one whose MIME type is
 * exactly image/png and passing it to Bitmap.Save with no encoder parameters.
 */
using System;

using System.Drawing;
using System.Drawing.Imaging;

namespace TelbeRo.Common.Imaging
{
    internal static class PngUtility
    {
        internal static void Save(Bitmap bmp, String fileName)
        {
            bmp.Save(fileName, GetEncoderInfo("image/png"), null);
        }

        /// <summary>
        /// 指定した MimeTypeに一致する画像エンコーダに関する情報を返す
        /// </summary>
        /// <param name="mineType">調べる画像エンコーダのMimeType</param>
        /// <returns>指定したMimeTypeの画像エンコーダの情報。
        /// 見つからなかった時は、nullを返す。</returns>
        static ImageCodecInfo GetEncoderInfo(String mineType)
        {
            //インストールされているすべての画像エンコーダに関する情報を取得する
            foreach (ImageCodecInfo ici in ImageCodecInfo.GetImageEncoders())
            {
                //指定したMimeTypeと一致するか調べる
                if (ici.MimeType == mineType)
                {
                    return ici;
                }
            }
            // Reached when no installed encoder has that exact, case-sensitive MIME type; Save
            // then passes this null on.
            return null;
        }
    }
}
