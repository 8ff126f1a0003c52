/*
 * Drives a print-preview wizard page for an index print job. When the page loads, it fills the
 * printer list and selects the current default printer. On activation it pushes thumbnails,
 * display names, the layout preset and file paths into the shared IndexPrintManager, reads the
 * page count and paper kind, and resets to page one with all pages chosen. The prev and next
 * buttons re-render a scaled paper image of the current page. On completion it checks the printer
 * and the page range, converts the range to zero-based, and hands it to Print.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Drawing;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Pocket
{
    public partial class PreviewPage : IndexPrintPage
    {
        /// <summary>
        /// Pixel gap between the picture box edge and the paper image, which leaves room for the
        /// drop shadow.
        /// </summary>
        private const int PreviewMargin = 8;

        /// <summary>
        /// Zero-based page index; pageLabel shows it plus 1.
        /// </summary>
        int currentPageIndex;
        int totalPageCount;

        RectangularDropShadow shadow = new RectangularDropShadow(7, 0.6f);

        public PreviewPage()
        {
            InitializeComponent();
        }

        void PreviewPage_Load(object sender, EventArgs e)
        {
            // 現在のデフォルトプリンタを取得
            string defaultPrinterName = "";
            // The PrintDocument is used only to read the default printer's name and is disposed
            // right after.
            using (PrintDocument pd = new PrintDocument())
            {
                defaultPrinterName = pd.PrinterSettings.PrinterName;
            }

            {
                int index = 0;
                // index follows Items.Add order. If no installed name matches the default,
                // SelectedIndex stays -1 and OnCompButtonClicked returns false.
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    this.printerComboBox.Items.Add(printerName);
                    if (string.Compare(printerName, defaultPrinterName) == 0)
                    {
                        // デフォルトプリンタを選択しておく
                        this.printerComboBox.SelectedIndex = index;
                    }
                    ++index;
                }
            }
        }

        internal override void OnPageActivated()
        {
            // Thumbnails and display names are assigned before SelectPreset receives the file
            // paths, and PageCount is read only after that.
            IndexPrintForm.IndexPrintManager.Thumbnails = IndexPrintForm.PrintTargets.ThumbnailList.ToArray();
            IndexPrintForm.IndexPrintManager.DisplayNames = IndexPrintForm.PrintTargets.DisplayNameList.ToArray();

            // プリントマネージャーを更新
            IndexPrintForm.IndexPrintManager.SelectPreset(IndexPrintForm.LayoutPreset, IndexPrintForm.PrintTargets.FilePathList.ToArray());

            // 総ページ数を確認
            totalPageCount = IndexPrintForm.IndexPrintManager.PageCount;

            // 用紙サイズ表示
            switch (IndexPrintForm.IndexPrintManager.PaperKind)
            {
                case PaperKind.A4:
                    this.paperSizeLabel.Text = "A4";
                    break;
                case PaperKind.A5:
                    this.paperSizeLabel.Text = "A5";
                    break;
                case PaperKind.B5:
                    this.paperSizeLabel.Text = "B5";
                    break;
            }

            // Each activation returns to the first page and renders it before the range controls
            // are reset.
            UpdateCurrentPageInfo(0);
            this.allRadioButton.Checked = true;
            // A custom range can only be chosen when there is more than one page.
            this.selectRadioButton.Enabled = totalPageCount > 1;
            this.fromTextBox.Text = "1";
            this.toTextBox.Text = totalPageCount.ToString();
        }

        private void UpdateCurrentPageInfo(int currentPageIndex)
        {
            this.currentPageIndex = currentPageIndex;

            // For example, index 2 of 5 pages shows "3/5".
            this.pageLabel.Text = string.Format("{0}/{1}", currentPageIndex + 1, totalPageCount);

            UpdatePageButtonState();
            UpdatePreview();
        }

        private void UpdatePageButtonState()
        {
            this.prevButton.Enabled = currentPageIndex > 0;
            // With a single page, both buttons end up disabled.
            this.nextButton.Enabled = (totalPageCount > 1 && currentPageIndex < totalPageCount - 1);

        }
        private void UpdatePreview()
        {
            // A fresh bitmap matching the picture box is built on every call, and the previous
            // image is disposed once this one replaces it.
            Bitmap previewImage = new Bitmap(this.previewPictureBox.Width, this.previewPictureBox.Height);

            using (Graphics g = Graphics.FromImage(previewImage))
            {
                g.Clear(SystemColors.Control);
                Rectangle previewPictureBoxRect = this.previewPictureBox.ClientRectangle;
                Rectangle clientRect = previewPictureBoxRect;
                // A negative inflate shrinks each side by PreviewMargin.
                clientRect.Inflate(-PreviewMargin, -PreviewMargin);

                // clientRect is replaced with a rectangle derived from the paper size within the
                // margin area, and the transforms below map paper units onto it.
                clientRect = TelbeRo.Common.Utility.GetMaxRect(clientRect, new Size(IndexPrintForm.IndexPrintManager.PaperSize.Width, IndexPrintForm.IndexPrintManager.PaperSize.Height), true);

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

                // 影を描画する
                Rectangle shadowRect = clientRect;
                // Growing the rectangle by 1 makes the shadow start under the frame line, which
                // lies one pixel outside clientRect.
                shadowRect.Inflate(1, 1);

                shadow.Render(g, shadowRect);

                // 枠線描画
                using (Pen pen = new Pen(Color.FromArgb(120, 120, 120), 1.0f))
                {
                    g.DrawRectangle(pen, clientRect.X - 1, clientRect.Y - 1, clientRect.Width + 1, clientRect.Height + 1);
                }

                // 再描画速度を考慮して、四角形を白色で塗りつぶしている
                using (Brush brush = new SolidBrush(Color.White))
                {
                    g.FillRectangle(brush, clientRect);
                }

                g.TranslateTransform(clientRect.X, clientRect.Y);

                // After the translate, this scale maps paper coordinates onto clientRect, e.g.
                // paper width 2100 into a width of 210 gives 0.1.
                g.ScaleTransform((float)clientRect.Width / IndexPrintForm.IndexPrintManager.PaperSize.Width, (float)clientRect.Height / IndexPrintForm.IndexPrintManager.PaperSize.Height);

                // 現在位置の描画
                IndexPrintForm.IndexPrintManager.Draw(g, currentPageIndex, true);

            }

            // The old image is disposed so each page change does not leave a GDI bitmap behind.
            if (this.previewPictureBox.Image != null)
            {
                this.previewPictureBox.Image.Dispose();
            }
            this.previewPictureBox.Image = previewImage;
        }

        private void prevButton_Click(object sender, EventArgs e)
        {
            // prevButton is enabled only when the index is above 0, so this never goes negative.
            UpdateCurrentPageInfo(currentPageIndex - 1);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            UpdateCurrentPageInfo(currentPageIndex + 1);
        }

        internal override bool OnCompButtonClicked()
        {
            // If no printer is selected, false is returned and no print happens.
            if (this.printerComboBox.SelectedIndex < 0)
            {
                return false;
            }
            string printerName = (string)this.printerComboBox.Items[this.printerComboBox.SelectedIndex];

            int from;
            int to;
            if (GetPrintPageRange(out from, out to) == false)
            {
                MsgBox.Warning(string.Format(Extension.Kana("印刷範囲は 1～{0} ページの範囲で指定してください。", "いんさつはんいは 1～{0} ページのはんいで指定してください。"), totalPageCount));
                return false;
            }

            // from and to are zero-based and inclusive.
            IndexPrintForm.IndexPrintManager.Print(printerName, from, to, (int)copyNumericUpDown.Value);

            return true;
        }

        private bool GetPrintPageRange(out int from, out int to)
        {
            // The defaults cover every page, 0 through totalPageCount − 1, and are used when "all"
            // is checked.
            from = 0;
            to = totalPageCount - 1;

            if (this.selectRadioButton.Checked)
            {
                // Both values must parse, satisfy from ≤ to, and lie within 1..totalPageCount. For
                // example, "2" and "4" with 5 pages become 1 and 3.
                if (int.TryParse(fromTextBox.Text, out from) &&
                    int.TryParse(toTextBox.Text, out to) &&
                    from <= to &&
                    from >= 1 && from <= totalPageCount &&
                    to >= 1 && to <= totalPageCount)
                {
                    from = from - 1;
                    to = to - 1;
                    return true;
                }
                // The out values may be partly overwritten here, but the caller uses them only on
                // true.
                return false;
            }

            return true;
        }

        private void allRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the unchecked and the checked button, and this guard
            // lets only the newly checked one update the controls.
            if (allRadioButton.Checked)
            {
                UpdateRadioButtonState();
            }
        }

        private void selectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (selectRadioButton.Checked)
            {
                UpdateRadioButtonState();
            }
        }

        /// <summary>
        /// The range text boxes and their labels are usable only while a custom range is selected.
        /// </summary>
        private void UpdateRadioButtonState()
        {
            fromTextBox.Enabled = selectRadioButton.Checked;
            fromLabel.Enabled = selectRadioButton.Checked;
            toTextBox.Enabled = selectRadioButton.Checked;
            toLabel.Enabled = selectRadioButton.Checked;
        }
    }
}
