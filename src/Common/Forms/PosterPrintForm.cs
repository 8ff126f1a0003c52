/*
 * Prints an IPosterPrintSource enlarged across n×n sheets, with n chosen from Divisions. Each
 * radio button sets division and rebuilds the preview, which draws the content scaled into a
 * bitmap and overlays dashed red lines where the sheets meet. Print creates a document of the
 * content's own size with CreateDocument. Its PrintPage handler draws the whole content enlarged n
 * times, shifted so each page receives one tile, and stops after n*n pages. The form owns the
 * preview bitmap and disposes it when it is replaced and when the form is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// ポスター印刷の画面です。内容を縦横 2～4 枚ずつの用紙に拡大して、1 枚ずつ印刷します。
    /// 用紙は内容と同じ大きさ・向きです。
    /// </summary>
    internal class PosterPrintForm : Form
    {
        /// <summary>選べる、縦横それぞれの用紙の枚数</summary>
        private static readonly int[] Divisions = { 2, 3, 4 };

        private IPosterPrintSource source;
        /// <summary>
        /// The box is a fixed 280×280, and CenterImage centres the preview bitmap inside it.
        /// </summary>
        private PictureBox previewPictureBox = new PictureBox { Bounds = new Rectangle(12, 12, 280, 280), SizeMode = PictureBoxSizeMode.CenterImage };
        /// <summary>縦横それぞれの用紙の枚数</summary>
        private int division = Divisions[0];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal PosterPrintForm(IPosterPrintSource source)
        {
            this.source = source;
            Text = "ポスター印刷".Kana("ポスターいんさつ");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 304);
            Controls.Add(previewPictureBox);
            Controls.Add(new Label { Text = "用紙の枚数".Kana("ようしのまいすう"), Bounds = new Rectangle(304, 12, 124, 20) });
            for (int i = 0; i < Divisions.Length; i++)
            {
                // Copying into n inside the loop gives each handler its own division value.
                int n = Divisions[i];
                // Example: n = 3 gives the label "9 枚 (3×3)". Only the radio matching the starting
                // division begins checked.
                var radio = new RadioButton { Text = string.Format("{0} 枚 ({1}×{1})", n * n, n), Bounds = new Rectangle(304, 36 + i * 26, 124, 24), Checked = n == division };
                radio.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    // CheckedChanged fires both on the radio that turns off and on the one that
                    // turns on; only the newly checked one updates the preview.
                    if (radio.Checked)
                    {
                        division = n;
                        UpdatePreview();
                    }
                };
                Controls.Add(radio);
            }
            var printButton = new Button { Text = "印刷".Kana("いんさつ"), Bounds = new Rectangle(304, 228, 124, 28) };
            printButton.Click += delegate(object sender, EventArgs e)
            {
                // DialogResult is set only after Print returns, so the dialog closes once printing
                // has been handed off.
                Print();
                DialogResult = DialogResult.OK;
            };
            var cancelButton = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(304, 264, 124, 28) };
            Controls.Add(printButton);
            Controls.Add(cancelButton);
            AcceptButton = printButton;
            CancelButton = cancelButton;
            UpdatePreview();
        }

        protected override void Dispose(bool disposing)
        {
            // The preview bitmap is created by UpdatePreview, so the form disposes it here.
            if (disposing && previewPictureBox.Image != null)
                previewPictureBox.Image.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 内容に、用紙の切れ目を破線で重ねたプレビューを作り直します。
        /// </summary>
        private void UpdatePreview()
        {
            Rectangle rect = Utility.GetMaxRect(new Rectangle(Point.Empty, previewPictureBox.Size), Size.Round(new SizeF(source.Width, source.Height)), true);
            var bmp = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // This maps the content's 0.1mm units onto the bitmap. Example: a 2100×2970
                // content in a 198×280 rect scales by about 0.094 on both axes.
                g.ScaleTransform(rect.Width / source.Width, rect.Height / source.Height);
                source.Draw(g);
                // The transform is reset so the sheet lines and the border are drawn in bitmap
                // pixels.
                g.ResetTransform();
                using (var pen = new Pen(Color.Red) { DashStyle = DashStyle.Dash })
                {
                    for (int i = 1; i < division; i++)
                    {
                        // Integer arithmetic places the lines. Example: width 198 and division 3
                        // put vertical lines at x = 66 and x = 132.
                        g.DrawLine(pen, rect.Width * i / division, 0, rect.Width * i / division, rect.Height);
                        g.DrawLine(pen, 0, rect.Height * i / division, rect.Width, rect.Height * i / division);
                    }
                }
                // The border is 1 pixel smaller than the bitmap so its right and bottom edges stay
                // inside it.
                g.DrawRectangle(Pens.Gray, 0, 0, rect.Width - 1, rect.Height - 1);
            }
            // The new bitmap is assigned before the old one is disposed, so the PictureBox never
            // holds a disposed image.
            Image old = previewPictureBox.Image;
            previewPictureBox.Image = bmp;
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// 用紙を 1 枚ずつ、左上から右へ、上から下への順に印刷します。
        /// </summary>
        private void Print()
        {
            using (PrintDocument document = CreateDocument(Text, new SizeF(source.Width, source.Height)))
            {
                // sheet counts the pages already printed, from 0 up to n*n - 1. Both values are
                // captured by the handler.
                int n = division, sheet = 0;
                document.PrintPage += (sender, e) =>
                {
                    // 1/100 インチ・印刷可能域の左上の座標を、n 倍した 0.1mm・この用紙の分の左上に変える。
                    // Mono hands every page the same Graphics, so the change is undone after each sheet.
                    GraphicsState state = e.Graphics.Save();
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                    // Dividing by 254 tenths of a millimetre per inch turns 0.1mm into 1/100 inch;
                    // multiplying by n enlarges the content onto the sheets.
                    e.Graphics.ScaleTransform(100f / 254f * n, 100f / 254f * n);
                    // The sheet index gives the column as sheet % n and the row as sheet / n.
                    // Example: n = 3 and sheet 5 give column 2 and row 1, shifting the content
                    // left by two thirds of its width and up by one third of its height.
                    e.Graphics.TranslateTransform(-source.Width * (sheet % n) / n, -source.Height * (sheet / n) / n);
                    source.Draw(e.Graphics);
                    e.Graphics.Restore(state);
                    // Example: with n = 3, the ninth page sets HasMorePages to false.
                    e.HasMorePages = ++sheet < n * n;
                };
                document.Print();
            }
        }

        /// <summary>
        /// size (0.1mm) の用紙に、その向きで印刷する文書を作ります。プリンターに同じ大きさの用紙があれば、それを使います。
        /// </summary>
        internal static PrintDocument CreateDocument(string name, SizeF size)
        {
            var document = new PrintDocument { DocumentName = name };
            // PaperSize is given portrait, in hundredths of an inch.
            int width = (int)Math.Round(Math.Min(size.Width, size.Height) * 100 / 254);
            int height = (int)Math.Round(Math.Max(size.Width, size.Height) * 100 / 254);
            // Content that is wider than tall is printed landscape; a square content stays
            // portrait.
            document.DefaultPageSettings.Landscape = size.Width > size.Height;
            // The first printer paper within 2/100 inch of both sides is used, so a listed
            // 827×1169 paper matches the A4 example. Otherwise a custom paper of the exact size is
            // made.
            document.DefaultPageSettings.PaperSize = document.PrinterSettings.PaperSizes.Cast<PaperSize>()
                .FirstOrDefault(p => Math.Abs(p.Width - width) <= 2 && Math.Abs(p.Height - height) <= 2) ?? new PaperSize("Custom", width, height);
            return document;
        }
    }
}
