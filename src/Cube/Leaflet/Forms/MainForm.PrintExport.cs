/*
 * Prints the current page, prints a manuscript-paper sheet or a poster, and exports the page as an
 * image or PDF. Printing and export draw the page through PosterPrintSource in units of 0.1 mm.
 * Printing transforms the printer's Graphics to those units, while export renders a 300 dpi
 * bitmap. Export takes a path from a save dialog, renders the bitmap, and passes it to a writer
 * for PNG, JPEG or PDF. Write errors are reported to the user.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.Printing;
using TelbeRo.Common.Imaging;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class MainForm
    {
        /// <summary>画像と PDF に書き出すときの解像度 (dpi) です。印刷と同じくらいにします。</summary>
        private const float ExportDpi = 300;

        /// <summary>原稿用紙の、用紙の縁からの余白 (0.1mm) です。</summary>
        private const float ManuscriptMargin = 150;

        /// <summary>
        /// 印刷と書き出しのコマンドを登録します。
        /// </summary>
        private void InitializePrintCommands()
        {
            // Print and PrintManuscriptPaper share OnPrint, and the handler branches on cmd.
            this.uiCommandManager.AddCommandInfo(UICommand.Print, UICommand.PrintManuscriptPaper, null, this.OnPrint, false);
            this.uiCommandManager.AddCommandInfo(UICommand.PrintPoster, null, this.OnPrintPoster, false);
            this.uiCommandManager.AddCommandInfo(UICommand.ExportImage, null, this.OnExportImage, false);
            this.uiCommandManager.AddCommandInfo(UICommand.ExportPdf, null, this.OnExportPdf, false);
        }

        /// <summary>
        /// ページ (原稿用紙印刷では、ページの向きの原稿用紙) を、プレビューで確かめてから、ページと同じ用紙に印刷します。
        /// 折るリーフレットは横長のページなので、横向きの 1 枚に印刷して折ります。プリンターがなければ、そう伝えます。
        /// </summary>
        private void OnPrint(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            // With no printer, printing stops here.
            if (Utility.IsPrinterEmpty(true))
            {
                return;
            }
            Page page = this.project.CurPage;
            // The document's paper matches the page size.
            using (PrintDocument document = PosterPrintForm.CreateDocument(this.ProjectTitle, page.Size))
            {
                document.PrintPage += (_, args) =>
                {
                    // 1/100 インチ・印刷可能域の左上の座標を、0.1mm・用紙の左上に変える
                    args.Graphics.PageUnit = GraphicsUnit.Display;
                    // With the default prepend order, points are scaled first and then shifted.
                    // Page coordinates in 0.1 mm become hundredths of an inch (100/254), and the
                    // shift by the hard margins puts the origin at the paper corner.
                    args.Graphics.TranslateTransform(-args.PageSettings.HardMarginX, -args.PageSettings.HardMarginY);
                    args.Graphics.ScaleTransform(100f / 254f, 100f / 254f);
                    if (cmd == UICommand.Print)
                    {
                        new PosterPrintSource(page).Draw(args.Graphics);
                    }
                    else
                    {
                        DrawManuscriptPaper(args.Graphics, page.Size);
                    }
                };
                // Mono's preview draws every page on a bitmap of the paper's portrait size: a landscape page is previewed on the paper turned.
                document.QueryPageSettings += (_, args) =>
                {
                    if (args.PageSettings.Landscape && document.PrintController is PreviewPrintController && Type.GetType("Mono.Runtime") != null)
                    {
                        // Width and height are swapped and Landscape is turned off, so the preview
                        // shows the same area as the landscape page.
                        args.PageSettings.PaperSize = new PaperSize(args.PageSettings.PaperSize.PaperName, args.PageSettings.PaperSize.Height, args.PageSettings.PaperSize.Width);
                        args.PageSettings.Landscape = false;
                    }
                };
                using (var form = new PrintPreviewForm(this.Icon, document))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // Printing happens only when the preview is confirmed.
                        document.Print();
                    }
                }
            }
        }

        /// <summary>
        /// 原稿用紙 (20 字 × 20 行、真ん中に折り目の空き) を、size (0.1mm) の用紙の真ん中に描きます。
        /// 横長の用紙には縦書きの行を左右に、縦長の用紙には横書きの行を上下に並べます。g は 0.1mm 単位です。
        /// </summary>
        private static void DrawManuscriptPaper(Graphics g, SizeF size)
        {
            bool landscape = size.Width > size.Height;
            float length = Math.Max(size.Width, size.Height), breadth = Math.Min(size.Width, size.Height);
            // Lines are a square wide with a third of a square between them and one square at the fold: 27 squares across the lines.
            float square = Math.Min((length - ManuscriptMargin * 2) / 27, (breadth - ManuscriptMargin * 2) / 20);
            // These centre the grid. The same example gives across = (2970 − 2430) / 2 = 270 and
            // along = (2100 − 1800) / 2 = 150.
            float across = (length - square * 27) / 2, along = (breadth - square * 20) / 2;
            // a runs along the length and b along the breadth. On portrait paper the axes are
            // swapped, so rows run down the sheet.
            Func<float, float, float, float, RectangleF> rect = (a, b, width, height) => landscape ? new RectangleF(a, b, width, height) : new RectangleF(b, a, height, width);
            // Widths are in 0.1 mm: 0.3 mm for cells and 0.8 mm for the outer frame.
            using (var pen = new Pen(Color.FromArgb(220, 90, 60), 3))
            {
                for (int line = 0; line < 20; line++)
                {
                    float a = across + line * square * 4 / 3 + (line >= 10 ? square * 2 / 3 : 0);
                    for (int i = 0; i < 20; i++)
                    {
                        RectangleF cell = rect(a, along + i * square, square, square);
                        g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                    }
                }
                pen.Width = 8;
                // The frame sits a third of a square outside the cells on every side.
                RectangleF frame = rect(across - square / 3, along - square / 3, square * 27 + square * 2 / 3, square * 20 + square * 2 / 3);
                g.DrawRectangle(pen, frame.X, frame.Y, frame.Width, frame.Height);
            }
        }

        /// <summary>
        /// ページを、縦横それぞれ何枚かの用紙に拡大して印刷します。プリンターがなければ、そう伝えます。
        /// </summary>
        private void OnPrintPoster(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            if (Utility.IsPrinterEmpty(true))
            {
                return;
            }
            using (var form = new PosterPrintForm(new PosterPrintSource(this.project.CurPage)))
            {
                // The poster form handles its own printing, and this method does not use its
                // result.
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// ページを印刷の解像度で描いた画像を作ります。
        /// </summary>
        private Bitmap CreatePageImage()
        {
            SizeF size = this.project.CurPage.Size;
            // Pixel size is the size in 0.1 mm × 300 / 254, truncated. For example, 2970 becomes
            // 3507.
            var bmp = new Bitmap((int)(size.Width * ExportDpi / 254), (int)(size.Height * ExportDpi / 254), PixelFormat.Format24bppRgb);
            // Setting the resolution stores 300 dpi in the saved files.
            bmp.SetResolution(ExportDpi, ExportDpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The scale lets PosterPrintSource draw in 0.1 mm, the same as for printing.
                g.ScaleTransform(ExportDpi / 254, ExportDpi / 254);
                new PosterPrintSource(this.project.CurPage).Draw(g);
            }
            return bmp;
        }

        /// <summary>
        /// 書き出し先を尋ねて、ページの画像を write で書き出します。書けなければ、そう伝えます。
        /// </summary>
        private void Export(string filter, Action<Bitmap, string> write)
        {
            // The suggested name is the project path without its extension, or empty for an
            // unsaved project.
            string path = this.projectPathName.Length == 0 ? "" : Path.ChangeExtension(this.projectPathName, null);
            using (var dlg = CubeFileDialog.CreateSaveFileDialog(path, "リーフレット", filter))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Any exception from rendering or writing is caught below and shown with the
                    // target path.
                    using (new WaitCursor())
                    using (Bitmap bmp = this.CreatePageImage())
                    {
                        write(bmp, dlg.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Warning(string.Format("{0}\n{1}", dlg.FileName, ex.Message));
                }
            }
        }

        /// <summary>
        /// ページを画像ファイルに書き出します。拡張子が .jpg なら JPEG、ほかは PNG です。
        /// </summary>
        private void OnExportImage(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            this.Export("PNG 画像(*.png)|*.png|JPEG 画像(*.jpg)|*.jpg", (bmp, path) =>
            {
                string ext = Path.GetExtension(path).ToLower();
                // A .jpeg path is also saved as JPEG, even though the filter offers only .jpg. Any
                // other extension is saved as PNG.
                if (ext == ".jpg" || ext == ".jpeg")
                {
                    JpegUtility.Save(bmp, path);
                }
                else
                {
                    PngUtility.Save(bmp, path);
                }
            });
        }

        /// <summary>
        /// ページを PDF に書き出します。印刷の解像度の画像を、ページと同じ大きさの PDF のページいっぱいに置きます。
        /// </summary>
        private void OnExportPdf(UICommand cmd, object sender, EventArgs e, bool preview)
        {
            this.Export("PDF ファイル(*.pdf)|*.pdf", (bmp, path) =>
            {
                SizeF size = this.project.CurPage.Size;
                using (var stream = new MemoryStream())
                using (var document = new PdfDocument())
                {
                    // The bitmap is encoded as PNG in memory and loaded back as an XImage. The
                    // stream stays open until the PDF is saved.
                    bmp.Save(stream, ImageFormat.Png);
                    PdfPage pdfPage = document.AddPage();
                    // Page size in 0.1 mm is divided by 10 to give millimetres.
                    pdfPage.Width = XUnit.FromMillimeter(size.Width / 10);
                    pdfPage.Height = XUnit.FromMillimeter(size.Height / 10);
                    using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                    using (XImage image = XImage.FromStream(stream))
                    {
                        // The image is drawn across the full page in points, so it fills the page
                        // with no margin.
                        gfx.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                    }
                    document.Save(path);
                }
            });
        }
    }
}
