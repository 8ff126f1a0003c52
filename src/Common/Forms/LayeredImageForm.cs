using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// 画像だけを表示する枠なしウインドウ(処理待ちの表示用)
    /// </summary>
    internal class LayeredImageForm : Form
    {
        private Image image;

        public LayeredImageForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// 表示する画像。ウインドウは画像と同じ大きさになる。
        /// </summary>
        internal Image Image
        {
            get { return image; }
            set
            {
                image = value;
                this.BackgroundImage = value;
                this.ClientSize = value.Size;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The form is shown while the caller keeps the UI thread busy, so it is painted at
            // once instead of waiting for a WM_PAINT from the message loop.
            if (this.Visible)
            {
                this.Refresh();
            }
        }
    }
}
