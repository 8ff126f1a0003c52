/*
 * Static helpers shared across the program, independent of each other and holding no state; the
 * integer GetMaxRect converts to floats, calls the float version and rounds its result.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;

namespace TelbeRo.Common
{
    /// <summary>
    /// 共通の補助関数です。
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// 実行ファイルのタイトルを取得します。
        /// </summary>
        internal static string AssemblyTitle
        {
            get
            {
                var attr = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
                // An assembly without a title attribute yields an empty string rather than null.
                return attr != null ? attr.Title : "";
            }
        }

        /// <summary>
        /// オブジェクトを破棄して null にします。
        /// </summary>
        internal static void ReleaseObj<T>(ref T obj) where T : class, IDisposable
        {
            if (obj != null)
            {
                obj.Dispose();
                // Because obj is passed by ref, the caller's own variable becomes null, so a
                // second call does nothing.
                obj = null;
            }
        }

        /// <summary>
        /// 縦横比を保ったまま bounds に収まる最大の矩形を、中央に置いて返します。
        /// stretch が false のときは content より大きくしません。
        /// </summary>
        internal static Rectangle GetMaxRect(Rectangle bounds, Size content, bool stretch)
        {
            return Rectangle.Round(GetMaxRect((RectangleF)bounds, (SizeF)content, stretch));
        }

        /// <summary>
        /// 縦横比を保ったまま bounds に収まる最大の矩形を、中央に置いて返します。
        /// stretch が false のときは content より大きくしません。
        /// </summary>
        internal static RectangleF GetMaxRect(RectangleF bounds, SizeF content, bool stretch)
        {
            // A zero or negative content size has no aspect ratio, so the result is an empty
            // rectangle at the corner of bounds.
            if (content.Width <= 0 || content.Height <= 0)
                return new RectangleF(bounds.Location, SizeF.Empty);
            // Example: bounds 200×100 and content 50×50 give scale min(4, 2) = 2. With stretch the
            // result is 100×100 at offset (50, 0). Without stretch the scale is capped at 1, and
            // the 50×50 result sits at offset (75, 25) from the left and top of bounds.
            float scale = Math.Min(bounds.Width / content.Width, bounds.Height / content.Height);
            if (!stretch && scale > 1)
                scale = 1;
            SizeF size = new SizeF(content.Width * scale, content.Height * scale);
            return new RectangleF(bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }

        /// <summary>
        /// プリンターが1台もインストールされていないかを調べます。
        /// </summary>
        /// <param name="showMessage">ないときに警告を出すか</param>
        internal static bool IsPrinterEmpty(bool showMessage)
        {
            if (PrinterSettings.InstalledPrinters.Count > 0)
                return false;
            if (showMessage)
                Forms.MsgBox.Warning("プリンターがありません。プリンターを設定してください。".Kana("プリンターがありません。プリンターをせっていしてください。"));
            return true;
        }

        /// <summary>
        /// 値を min から max の範囲に収めます。
        /// </summary>
        internal static int Clipping(int value, int min, int max)
        {
            // If min exceeds max, min wins: Clipping(4, 5, 3) returns 5.
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>
        /// rect を other も含む矩形に広げます。空の矩形は含めるものがないとみなします。
        /// </summary>
        internal static void Union(ref RectangleF rect, RectangleF other)
        {
            if (other.IsEmpty)
                return;
            // Skipping empty rectangles matters because RectangleF.Union would otherwise stretch
            // the result out to an empty rectangle's location.
            rect = rect.IsEmpty ? other : RectangleF.Union(rect, other);
        }
    }
}
