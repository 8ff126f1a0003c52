using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TelbeRo
{
    /// <summary>
    /// 共通の拡張メソッドです。
    /// </summary>
    internal static class Extension
    {
        /// <summary>
        /// 表示する文言を返します。かな表記は子ども向けの表示で使います。
        /// </summary>
        /// <param name="normal">通常の文言</param>
        /// <param name="kana">かなの多い文言</param>
        internal static string Kana(this string normal, string kana)
        {
            return normal;
        }

        /// <summary>
        /// 四辺を同じ幅だけ縮めた矩形を返します。
        /// </summary>
        internal static Rectangle Deflate(this Rectangle rect, int size)
        {
            return Deflate(rect, size, size, size, size);
        }

        /// <summary>
        /// 左・上・右・下をそれぞれ縮めた矩形を返します。
        /// </summary>
        internal static Rectangle Deflate(this Rectangle rect, int left, int top, int right, int bottom)
        {
            return Rectangle.FromLTRB(rect.Left + left, rect.Top + top, rect.Right - right, rect.Bottom - bottom);
        }

        /// <summary>
        /// 矩形の中心を返します。
        /// </summary>
        internal static Point GetCenter(this Rectangle rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// 矩形の中心を返します。
        /// </summary>
        internal static PointF GetCenter(this RectangleF rect)
        {
            return new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// 縦横比を保ったまま bounds に収まる最大の矩形を、中央に置いて返します。
        /// </summary>
        internal static Rectangle GetMaxRect(this Rectangle bounds, Size content, bool stretch)
        {
            return Common.Utility.GetMaxRect(bounds, content, stretch);
        }

        /// <summary>
        /// コントロールのダブルバッファを設定します。
        /// </summary>
        internal static void SetDoubleBuffered(this Control control, bool value)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value, null);
        }

        /// <summary>
        /// 子コントロールのうちチェックされたラジオボタンの Tag を返します。なければ null です。
        /// </summary>
        internal static object GetCheckedRadioButtonTag(this Control container)
        {
            foreach (Control control in container.Controls)
            {
                RadioButton radio = control as RadioButton;
                if (radio != null && radio.Checked)
                    return radio.Tag;
            }
            return null;
        }

        /// <summary>
        /// 整数の矩形に丸めます。
        /// </summary>
        internal static Rectangle ToRectangle(this RectangleF rect)
        {
            return Rectangle.Round(rect);
        }
    }
}
