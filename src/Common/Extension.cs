/*
 * Static extension helpers for strings, rectangles, sizes, matrices, controls, images and text-art
 * design values. The geometry helpers deflate, centre, fit and transform rectangles and sizes,
 * some by forwarding to Common.Utility. The radio helpers read, set and watch the checked state of
 * a container's direct children, usually by Tag. The rest are one-off utilities for double
 * buffering, metafile conversion and reading a design value's attribute. None of the methods keeps
 * state of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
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
            // The setting is read on every call, so a string returned earlier does not change when
            // EasyMode changes later.
            return Cube.Common.Setting.EasyMode ? kana : normal;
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
            // FromLTRB moves each edge inward, so (0,0,10,10) deflated by 2 on every side gives
            // location (2,2) and size 6×6; insets larger than the width or height give a negative
            // size.
            return Rectangle.FromLTRB(rect.Left + left, rect.Top + top, rect.Right - right, rect.Bottom - bottom);
        }

        /// <summary>
        /// 値を min から max の範囲に収めます。
        /// </summary>
        internal static int Clipping(this int value, int min, int max)
        {
            return Common.Utility.Clipping(value, min, max);
        }

        /// <summary>
        /// 矩形の中心を返します。
        /// </summary>
        internal static Point GetCenter(this Rectangle rect)
        {
            // Integer division drops the half pixel, so a rectangle at x 0 that is 5 wide has
            // centre x 2.
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// 矩形の中心を返します。
        /// </summary>
        internal static PointF GetCenter(this RectangleF rect)
        {
            // Float division keeps the half, so width 5 at x 0 gives a centre x of 2.5.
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
            // DoubleBuffered is protected on Control, so reflection is used to set it on a control
            // from outside its own class.
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value, null);
        }

        /// <summary>
        /// 子コントロールのうちチェックされたラジオボタンの Tag を返します。なければ null です。
        /// </summary>
        internal static object GetCheckedRadioButtonTag(this Control container)
        {
            // Only direct children are searched, so a radio button inside a nested panel is not
            // found; the first checked one in Controls order is returned.
            foreach (Control control in container.Controls)
            {
                RadioButton radio = control as RadioButton;
                if (radio != null && radio.Checked)
                    return radio.Tag;
            }
            return null;
        }

        /// <summary>
        /// 子コントロールのラジオボタンのうち、Tag が tag と等しいものをチェックします。
        /// </summary>
        internal static void CheckRadioButtonByTag(this Control container, object tag)
        {
            foreach (RadioButton radio in container.Controls.OfType<RadioButton>())
            {
                // The static object.Equals compares boxed values by value and lets a null tag
                // match buttons whose Tag is null; buttons whose Tag differs are not changed here.
                if (Equals(radio.Tag, tag))
                    radio.Checked = true;
            }
        }

        /// <summary>
        /// 子コントロールのラジオボタンがチェックされたときに action を呼ぶようにします。
        /// </summary>
        internal static void SetRadioButtonsCheckedEvent(this Control container, Action<RadioButton> action)
        {
            foreach (RadioButton radio in container.Controls.OfType<RadioButton>())
            {
                // Each handler captures its own button, so action receives the button that raised
                // the event.
                var target = radio;
                target.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    // CheckedChanged also fires when a button is unchecked; testing Checked means
                    // action runs only for the button that became checked. Calling this method
                    // twice adds a second handler, so action would then run twice.
                    if (target.Checked)
                        action(target);
                };
            }
        }

        /// <summary>
        /// 子コントロールのうちチェックされた <see cref="Common.Forms.RadioImageButton"/> の Tag を返します。なければ null です。
        /// </summary>
        internal static object GetCheckedRadioImageButtonTag(this Control container)
        {
            // FirstOrDefault gives null when no button is checked, so the Tag is read only after
            // the null test.
            var button = container.GetRadioImageButtons().FirstOrDefault(b => b.Checked);
            return button != null ? button.Tag : null;
        }

        /// <summary>
        /// 子コントロールの <see cref="Common.Forms.RadioImageButton"/> を並び順に返します。
        /// </summary>
        internal static IEnumerable<Common.Forms.RadioImageButton> GetRadioImageButtons(this Control container)
        {
            return container.Controls.OfType<Common.Forms.RadioImageButton>();
        }

        /// <summary>
        /// 子コントロールの <see cref="Common.Forms.RadioImageButton"/> がチェックされたときに action を呼ぶようにします。
        /// </summary>
        internal static void SetRadioImageButtonsCheckedEvent(this Control container, Action<Common.Forms.RadioImageButton> action)
        {
            foreach (var button in container.GetRadioImageButtons())
            {
                var target = button;
                target.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    // As with plain radio buttons, only the newly checked button reaches action,
                    // and each call adds another handler.
                    if (target.Checked)
                        action(target);
                };
            }
        }

        /// <summary>
        /// 画像を同じ大きさのメタファイルに描いて返します。
        /// </summary>
        internal static Metafile ToMetafile(this Image image)
        {
            // A Metafile needs a reference device context; the one from a throwaway 1×1 bitmap
            // serves, and it is released in the finally block even if creation or drawing throws.
            using (var bmp = new Bitmap(1, 1))
            using (var refGraphics = Graphics.FromImage(bmp))
            {
                IntPtr hdc = refGraphics.GetHdc();
                try
                {
                    // EmfPlusDual records both EMF+ and plain EMF records, and the frame is the
                    // image's size in pixels.
                    var metafile = new Metafile(hdc, new Rectangle(Point.Empty, image.Size), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                    // Disposing this Graphics finishes the recording, so the metafile is returned
                    // only after the image has been drawn; the caller owns it.
                    using (var g = Graphics.FromImage(metafile))
                    {
                        g.DrawImage(image, new Rectangle(Point.Empty, image.Size));
                    }
                    return metafile;
                }
                finally
                {
                    refGraphics.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// 整数の矩形に丸めます。
        /// </summary>
        internal static Rectangle ToRectangle(this RectangleF rect)
        {
            // Rectangle.Round rounds X, Y, Width and Height each on its own.
            return Rectangle.Round(rect);
        }

        /// <summary>
        /// 大きさをベクトルとして変換します (平行移動はしません)。
        /// </summary>
        internal static SizeF TransformVector(this System.Drawing.Drawing2D.Matrix matrix, SizeF size)
        {
            // TransformVectors applies scale, rotation and shear but not the offset, so a matrix
            // that only translates returns the size unchanged.
            PointF[] v = { new PointF(size.Width, size.Height) };
            matrix.TransformVectors(v);
            return new SizeF(v[0]);
        }

        /// <summary>
        /// 横向きの長さ x を変換した X 成分を返します。
        /// </summary>
        internal static float TransformVectorX(this System.Drawing.Drawing2D.Matrix matrix, float x)
        {
            // Only the X part of the transformed (x, 0) is kept, so under rotation the share of
            // the length that moves into Y is dropped.
            return matrix.TransformVector(new SizeF(x, 0)).Width;
        }

        /// <summary>
        /// 縦向きの長さ y を変換した Y 成分を返します。
        /// </summary>
        internal static float TransformVectorY(this System.Drawing.Drawing2D.Matrix matrix, float y)
        {
            return matrix.TransformVector(new SizeF(0, y)).Height;
        }

        /// <summary>
        /// 矩形の四隅を変換して、それを囲む矩形を返します。
        /// </summary>
        internal static RectangleF TransformRect(this System.Drawing.Drawing2D.Matrix matrix, RectangleF rect)
        {
            // All four corners are transformed because under rotation or shear any of them can
            // become the extreme. For example, rotating (0,0,10,4) by 90 degrees maps the corners
            // to x from -4 to 0 and y from 0 to 10.
            PointF[] pts = { rect.Location, new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom) };
            matrix.TransformPoints(pts);
            return RectangleF.FromLTRB(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Max(p => p.X), pts.Max(p => p.Y));
        }

        /// <summary>
        /// 矩形の中心の X 座標を返します。
        /// </summary>
        internal static float GetCenterX(this RectangleF rect)
        {
            return rect.Left + rect.Width / 2;
        }

        /// <summary>
        /// 矩形の中心の Y 座標を返します。
        /// </summary>
        internal static float GetCenterY(this RectangleF rect)
        {
            return rect.Top + rect.Height / 2;
        }

        /// <summary>
        /// center から見た pt の向きを、右を 0 度として反時計回り (画面の上向きが 90 度) の度で返します。
        /// </summary>
        internal static float GetAngle(this PointF center, PointF pt)
        {
            // Y is taken as centre minus point because screen Y grows downward, so a point
            // straight above the centre gives Atan2(positive, 0) = 90. The result lies between
            // -180 and 180, not between 0 and 360.
            return (float)(Math.Atan2(center.Y - pt.Y, pt.X - center.X) * 180 / Math.PI);
        }

        /// <summary>
        /// 大きさを scale 倍して返します。
        /// </summary>
        internal static SizeF Scale(this Size size, float scale)
        {
            return new SizeF(size.Width * scale, size.Height * scale);
        }

        /// <summary>
        /// 縦横比を保ったまま container に収まる最大の大きさを返します。shrinkOnly のときは size より大きくしません。
        /// </summary>
        internal static SizeF GetMaxSize(this Size container, SizeF size, bool shrinkOnly)
        {
            // shrinkOnly is passed inverted as the stretch flag, so the same utility either
            // enlarges the size to fill the container or stops at the original size.
            return Common.Utility.GetMaxRect(new RectangleF(PointF.Empty, container), size, !shrinkOnly).Size;
        }

        /// <summary>
        /// container の中央に置いた大きさ size の矩形を返します。
        /// </summary>
        internal static RectangleF GetCenter(this Size container, SizeF size)
        {
            // Each offset is half the difference, so a size larger than the container gets
            // negative coordinates and overhangs equally on both sides.
            return new RectangleF((container.Width - size.Width) / 2, (container.Height - size.Height) / 2, size.Width, size.Height);
        }

        /// <summary>
        /// 子孫のテキストボックスが、フォーカスを受けたときに全文を選択するようにします。
        /// </summary>
        internal static void SetAllTextBoxesSelectAllOnGotFocus(this Control container)
        {
            // Unlike the radio helpers, this recurses into every child, so text boxes in nested
            // panels are reached. Each call adds another GotFocus handler.
            foreach (Control control in container.Controls)
            {
                var textBox = control as TextBoxBase;
                if (textBox != null)
                    textBox.GotFocus += delegate(object sender, EventArgs e) { textBox.SelectAll(); };
                control.SetAllTextBoxesSelectAllOnGotFocus();
            }
        }

        /// <summary>
        /// 子コントロールのラジオボタンを並び順に返します。
        /// </summary>
        internal static IEnumerable<RadioButton> GetRadioButtons(this Control container)
        {
            return container.Controls.OfType<RadioButton>();
        }

        /// <summary>
        /// 文字アートのデザインの設定 (フォントなど) を返します。
        /// </summary>
        internal static Cube.Common.Drawing.TextArt2D.DesignIDConfigAttribute GetConfig(this Cube.Common.Drawing.TextArt2D.DesignID id)
        {
            // The enum field named by the value's text is looked up and its attribute is read; the
            // result is null when the field carries no DesignIDConfigAttribute.
            return (Cube.Common.Drawing.TextArt2D.DesignIDConfigAttribute)Attribute.GetCustomAttribute(
                typeof(Cube.Common.Drawing.TextArt2D.DesignID).GetField(id.ToString()), typeof(Cube.Common.Drawing.TextArt2D.DesignIDConfigAttribute));
        }
    }
}
