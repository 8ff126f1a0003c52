/*
 * Saves bitmaps as JPEG at a given quality, and applies an orientation value stored in an image's
 * properties. GetOrientation reads that value and RotateByOrientation acts on it by rotating or
 * flipping the bitmap in place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TelbeRo.Common.Imaging
{
    internal static class JpegUtility
    {
        internal static void Save(Bitmap bmp, string fileName, long quality = 90L)
        {
            EncoderParameters eps = new EncoderParameters(1);
            // Quality is passed as a long, which the Quality encoder parameter takes; 90 applies
            // when no value is given.
            EncoderParameter ep = new EncoderParameter(Encoder.Quality, quality);
            eps.Param[0] = ep;
            ImageCodecInfo info = GetEncoderInfo("image/jpeg");
            bmp.Save(fileName, info, eps);
        }

        private static ImageCodecInfo GetEncoderInfo(string mineType)
        {
            foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
            {
                if (info.MimeType == mineType) return info;
            }
            return null;
        }

        internal static int GetOrientation(Bitmap bmp)
        {
            foreach (PropertyItem item in bmp.PropertyItems)
            {
                if (item.Id == 0x0112)
                {
                    // Reads the first two bytes of the value with BitConverter, so host byte order
                    // applies.
                    return BitConverter.ToUInt16(item.Value, 0);
                }
            }
            // Returns 0 when the property is absent, and RotateByOrientation treats 0 as a no-op.
            return 0;
        }

        internal static void RotateByOrientation(Bitmap bmp, int orientation)
        {
            switch (orientation)
            {
                case 2: bmp.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
                case 3: bmp.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case 4: bmp.RotateFlip(RotateFlipType.Rotate180FlipX); break;
                // Cases 5 to 8 rotate by 90 or 270 degrees, so the bitmap's width and height swap.
                case 5: bmp.RotateFlip(RotateFlipType.Rotate90FlipX); break;
                case 6: bmp.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case 7: bmp.RotateFlip(RotateFlipType.Rotate270FlipX); break;
                case 8: bmp.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                default: break;
            }
        }
    }
}
