/*
 * Shared helpers for the graph tool. They cover icons cut from one resource image, the file
 * extension and prefix strings, fitting a font size to an area, and decimal rounding.
 */
using System.Drawing;

namespace TelbeRo.Cube.Common.Graph
{
    // 演出ツールで使用するユーティリティです

    internal class GraphUtility
    {
        internal const int IconCount = 40;

        private static Bitmap iconImages;
        internal static Bitmap IconImages
        {
            get
            {
                if (iconImages == null)
                {
                    // The icon sheet is loaded from GraphNaviForm's resources on first access and
                    // then kept in the static field.
                    var resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphNaviForm));
                    iconImages = (Bitmap)resources.GetObject("iconsPictureBox.Image");
                }
                return iconImages;
            }
        }

        internal static string FileExt
        {
            get { return ".qgg"; }
        }

        internal static string FilePrefix
        {
            get { return "TelbeRoucationalSoftware_PressGraph000"; }
        }

        // 画像読み込み ---------------------------------------------

        internal static Bitmap GetIcon(int index)
        {
            if (index < 0 || index >= IconCount) return null;

            Bitmap icon = new Bitmap(32, 32);
            // Icons are 32 by 32 tiles, ten per row. Index 13 is column 3, row 1, which is the
            // source square at (96, 32). Each call returns a new bitmap owned by the caller.
            using (Graphics g = Graphics.FromImage(icon))
                g.DrawImage(IconImages,
                    new Rectangle(0, 0, 32, 32),
                    new Rectangle(32 * (index % 10), 32 * (index / 10), 32, 32),
                    GraphicsUnit.Pixel);
            return icon;
        }

        // 便利メソッド------------------------------------------------

        internal static int GetMaxFontSize(Graphics g, Size drawAreaSize, string text, string fontFace, int limitFontSize)
        {
            int fontSize = 1;

            SizeF oneSize;
            // Text is measured at 1 pixel, and the area is divided by that size, treating text
            // size as proportional to font size. Example: a 200 by 50 area with a 1-pixel size of
            // 20 by 1.2 gives 10 and 41. The smaller, 10, is then capped at limitFontSize and kept
            // at least 1.
            using (Font oneFont = new Font(fontFace, 1, GraphicsUnit.Pixel))
                oneSize = g.MeasureString(text, oneFont);
            if (oneSize.Width != 0 && oneSize.Height != 0)
            {
                int withFontSize = (int)(drawAreaSize.Width / oneSize.Width);
                int heightFontSize = (int)(drawAreaSize.Height / oneSize.Height);
                fontSize = (withFontSize < heightFontSize) ? withFontSize : heightFontSize;
                fontSize = (limitFontSize < fontSize) ? limitFontSize : fontSize;
            }
            if (fontSize < 1) fontSize = 1;

            return fontSize;
        }

        internal static double RoundDown(double value, int figuresCount)
        {
            double decimalFraction = System.Math.Pow(10.0, figuresCount);
            // Truncates toward zero at the given number of decimal places. For example, 2.567 and
            // -2.567 with 2 places give 2.56 and -2.56.
            if (value > 0) return System.Math.Floor(value * decimalFraction) / decimalFraction;
            else return System.Math.Ceiling(value * decimalFraction) / decimalFraction;
        }

        internal static decimal RoundOff(decimal value, int figuresCount)
        {
            decimal decimalFraction = (decimal)System.Math.Pow(10.0, figuresCount);
            // Rounds half away from zero. For example, 2.345 and -2.345 with 2 places give 2.35
            // and -2.35.
            if (value > 0) return System.Math.Floor(value * decimalFraction + 0.5m) / decimalFraction;
            else return System.Math.Ceiling(value * decimalFraction - 0.5m) / decimalFraction;
        }
    }
}
