using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// 値の確定とプレビューを通知する拡張ComboBoxクラス
    /// </summary>
    /// <remarks>
    /// A value is committed when an item is picked from the list, when Enter is pressed and when
    /// the focus leaves the box. While the list is open, the highlighted item is previewed; the
    /// preview is cancelled when the list closes without a commit.
    /// </remarks>
    internal class ComboBoxEx : ComboBox
    {
        internal delegate void ValueChangedHandler(ComboBoxEx sender, object value, bool preview);

        /// <summary>
        /// 値が確定またはプレビューされた。
        /// </summary>
        internal event ValueChangedHandler ValueChanged;

        /// <summary>
        /// プレビューが取り消された。
        /// </summary>
        internal event Action PreviewCancel;

        private bool settingItem = false;
        private bool previewing = false;
        private object previewItem = null;

        /// <summary>
        /// 最後に確定した値
        /// </summary>
        internal object LastSelectedItem { get; set; }

        /// <summary>
        /// Events are handled only after Ready has set a value, and not while the box itself
        /// changes its selection.
        /// </summary>
        protected bool CanProcEvent
        {
            get { return LastSelectedItem != null && !settingItem; }
        }

        /// <summary>
        /// 通知なしで値を設定し、以後のイベントを受け付ける。
        /// </summary>
        internal virtual void Ready(object item)
        {
            ReadySelectedItem(item);
        }

        /// <summary>
        /// 通知なしで値を設定する。
        /// </summary>
        protected void ReadySelectedItem(object item)
        {
            settingItem = true;
            LastSelectedItem = item;
            SelectedItem = item;
            // A value not in the list is shown as text in an editable box.
            if (SelectedIndex < 0)
            {
                Text = item.ToString();
            }
            settingItem = false;
        }

        /// <summary>
        /// objが最後に確定した値と異なれば確定して通知する。
        /// </summary>
        /// <param name="obj">新しい値</param>
        /// <param name="checkValid">値を検証するか(派生クラス用)</param>
        /// <param name="checkValidIfDifferent">値が変わったときだけ検証するか(派生クラス用)</param>
        /// <param name="enterKeyPress">Enterキーによる確定か(派生クラス用)</param>
        protected virtual void CheckDiff(object obj, bool checkValid, bool checkValidIfDifferent, bool enterKeyPress)
        {
            if (CanProcEvent && obj != null && !LastSelectedItem.Equals(obj))
            {
                LastSelectedItem = obj;
                CancelPreview();

                OnValueChanged(this, LastSelectedItem, false);
            }
        }

        /// <summary>
        /// プレビュー中であれば取り消しを通知する。
        /// </summary>
        protected void CancelPreview()
        {
            if (previewing)
            {
                previewing = false;
                previewItem = null;
                if (PreviewCancel != null)
                {
                    PreviewCancel();
                }
            }
        }

        protected void OnValueChanged(ComboBoxEx sender, object value, bool preview)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, value, preview);
            }
        }

        /// <summary>
        /// 描画された項目がリスト上で選択状態ならプレビューする。OnDrawItemの最後で呼ぶ。
        /// </summary>
        protected void CheckDrawItem(DrawItemEventArgs e)
        {
            // The highlighted list item is drawn with the Selected state; the edit part of a
            // drop-down list is drawn with ComboBoxEdit and is not a preview.
            if (CanProcEvent && e.Index >= 0
                && (e.State & DrawItemState.Selected) != 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                object item = Items[e.Index];
                object shown = previewing ? previewItem : LastSelectedItem;
                if (!item.Equals(shown))
                {
                    previewing = true;
                    previewItem = item;
                    OnValueChanged(this, item, true);
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index == -1)
            {
                return;
            }

            e.DrawBackground();
            using (StringFormat sf = new StringFormat())
            using (Brush brush = new SolidBrush(e.ForeColor))
            {
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, e.Bounds, sf);
            }
            e.DrawFocusRectangle();

            CheckDrawItem(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            CheckDiff(SelectedItem, false, false, false);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            CancelPreview();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                CheckDiff(Text, true, false, true);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            CheckDiff(Text, true, true, false);
        }
    }
}
