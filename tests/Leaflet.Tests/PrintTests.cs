using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.Printing;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    // Each job waits for the printer stand-in (cups-pdf) or writes a large image: one at a time, after the parallel tests.
    [CollectionDefinition(nameof(PrintTests), DisableParallelization = true)]
    public class PrintCollection { }

    // The File menu's print and export jobs; PDFs (cups-pdf's and ExportPdf's) are read back with pdftoppm (poppler-utils).
    [Collection(nameof(PrintTests))]
    public class PrintTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));
        MainForm form;

        public PrintTests() => Directory.CreateDirectory(dir);

        public void Dispose() { form.CommandManager.Modified = false; form.Close(); form.Dispose(); Directory.Delete(dir, true); }

        /// <summary>Opens an A4 leaflet of kind with a blue rectangle in the middle (as inserted) and a text across it.</summary>
        void Open(TemplateKind kind)
        {
            form = new MainForm(new Template(PaperKind.A4, kind).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            Run(UICommand.InsertRectangle);
            ((ShapeObject)form.Project.CurPage.DrawObjects[0]).BrushColor = Color.Blue;
            Run(UICommand.InsertText);
            form.EditView.EditBox.Text = "あいうえお";
            form.EditView.EndEdit();
        }

        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        void Run(UICommand cmd) => Items(form.MainMenuStrip.Items).First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>Runs check on the first timer tick that finds a modal T open inside the modal loop that cmd starts.</summary>
        void WhileModal<T>(UICommand cmd, Action<T> check) where T : Form
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true })
            {
                timer.Tick += (_, __) => { T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal); if (dialog != null) { timer.Stop(); check(dialog); } };
                Run(cmd);
            }
        }

        // cups-pdf writes to Out in /etc/cups/cups-pdf.conf, ${HOME}/PDF; unknown users' jobs go to ANONYMOUS.
        static string[] Pdfs() => new[] { Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF"), "/var/spool/cups-pdf/ANONYMOUS" }
            .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.pdf")).ToArray();

        /// <summary>Prints through cmd's dialog (print presses its print button), waits for cups-pdf's PDF and returns its pages at dpi.</summary>
        Bitmap[] Printed<T>(UICommand cmd, Action<T> print, int dpi) where T : Form
        {
            string[] before = Pdfs();
            string pdf = null;
            WhileModal(cmd, print);
            for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 60 && ((pdf = Pdfs().Except(before).FirstOrDefault()) == null || !File.ReadAllText(pdf).TrimEnd().EndsWith("%%EOF")); Thread.Sleep(100))
                Application.DoEvents();
            Assert.True(pdf != null, "no PDF from cups-pdf");
            File.Move(pdf, pdf = Path.Combine(dir, "printed.pdf"));
            return Render(pdf, dpi);
        }

        /// <summary>The PDF's pages rendered at dpi (pdftoppm numbers its files with as many digits on every page).</summary>
        Bitmap[] Render(string pdf, int dpi)
        {
            Process.Start(new ProcessStartInfo("pdftoppm", $"-r {dpi} -png \"{pdf}\" \"{Path.Combine(dir, "sheet")}\"") { UseShellExecute = false }).WaitForExit();
            return Directory.GetFiles(dir, "sheet-*.png").OrderBy(f => f).Select(f => new Bitmap(f)).ToArray();
        }

        static Color At(Bitmap bmp, double x, double y) => bmp.GetPixel((int)(x * bmp.Width), (int)(y * bmp.Height));
        static bool Blue(Color c) => c.B > 150 && c.R < 100 && c.G < 100;
        static bool White(Color c) => c.R > 240 && c.G > 240 && c.B > 240;

        /// <summary>An A4 portrait page with the blue rectangle (a third of the width, in the middle) and dark text outside it.</summary>
        static void AssertPage(Bitmap page)
        {
            Assert.Equal(210.0 / 297.0, (double)page.Width / page.Height, 2);
            Assert.True(Blue(At(page, 0.36, 0.42)) && Blue(At(page, 0.64, 0.42)) && White(At(page, 0.1, 0.1)) && White(At(page, 0.9, 0.9)));
            Assert.Contains(Enumerable.Range(0, page.Width * page.Height).Select(i => new Point(i % page.Width, i / page.Width)), p =>
                (Math.Abs(p.X - page.Width / 2) > page.Width / 6 + 3 || Math.Abs(p.Y - page.Height / 2) > page.Width / 8 + 3) && page.GetPixel(p.X, p.Y).GetBrightness() < 0.3f);
        }

        static void PrintButton(PrintPreviewForm preview) => Field<ToolStripButton>(preview, "printToolStripBtn").PerformClick();

        [Fact]
        public void PrintShowsThePreviewAndPrintsThePageOnItsPaper()
        {
            Open(TemplateKind.WhiteP1);
            bool previewed = false;
            AssertPage(Assert.Single(Printed<PrintPreviewForm>(UICommand.Print, preview =>
            {
                previewed = preview.PrintImageList.Count == 1 && Blue(At((Bitmap)preview.PrintImageList[0], 0.36, 0.42));
                PrintButton(preview);
            }, 30)));
            Assert.True(previewed);
        }

        [Fact]
        public void PosterOnFourSheetsPrintsEachQuarterOfThePageEnlarged()
        {
            Open(TemplateKind.WhiteP1);
            bool four = false;
            Bitmap[] sheets = Printed<PosterPrintForm>(UICommand.PrintPoster, poster =>
            {
                four = poster.Controls.OfType<RadioButton>().Single(r => r.Text.StartsWith("4 枚")).Checked;
                poster.Controls.OfType<Button>().Single(b => b.Text == "印刷").PerformClick();
            }, 20);
            Assert.True(four && sheets.Length == 4);
            // Left to right, top to bottom: the rectangle in the page's middle (beside the text) is in the corner where the sheets meet.
            Assert.All(Enumerable.Range(0, 4), i => Assert.True(Blue(At(sheets[i], i % 2 == 0 ? 0.71 : 0.29, i < 2 ? 0.84 : 0.15)) && White(At(sheets[i], i % 2 == 0 ? 0.29 : 0.71, i < 2 ? 0.16 : 0.85))));
        }

        [Fact]
        public void ManuscriptPaperPrintsTwentyByTwentySquaresWithTheFoldGapOnALandscapePage()
        {
            Open(TemplateKind.WhiteL2);
            bool previewed = false;
            Bitmap sheet = Assert.Single(Printed<PrintPreviewForm>(UICommand.PrintManuscriptPaper, p =>
            {
                // The printer's margins are taken on the landscape paper: what the printable area leaves of it on each side.
                p.GetPrinterOffset(out float left, out float top, out float right, out float bottom);
                previewed = p.PrintImageList[0].Width > p.PrintImageList[0].Height && right >= 0 && bottom >= 0;
                PrintButton(p);
            }, 50));
            Assert.True(previewed && sheet.Width > sheet.Height);
            Func<Func<int, Color>, int, int[]> lines = (pixel, count) => Enumerable.Range(1, count - 1)
                .Where(i => pixel(i).GetBrightness() < 0.85f && pixel(i - 1).GetBrightness() >= 0.85f).ToArray();
            // Across a row of squares: the frame, both sides of each of the 20 lines, the frame; the fold gap is the widest.
            int[] across = lines(x => sheet.GetPixel(x, sheet.Height / 2 + 8), sheet.Width);
            Assert.Equal(42, across.Length);
            int[] gaps = Enumerable.Range(1, 19).Select(i => across[2 * i + 1] - across[2 * i]).ToArray();
            Assert.Equal(9, Array.IndexOf(gaps, gaps.Max()));
            // Along a line: the frame, the 21 edges of its 20 squares, the frame.
            Assert.Equal(23, lines(y => sheet.GetPixel(across[1] + 8, y), sheet.Height).Length);
        }

        /// <summary>Exports through cmd's save dialog into dir as name, with the dialog's filter at filter; returns the file.</summary>
        string Export(UICommand cmd, string name, int filter)
        {
            WhileModal<CubeFileDialog>(cmd, dlg =>
            {
                Field<FileListView>(dlg, "fileListView").OpenFolder(dir);
                Field<ComboBox>(dlg, "FilterCombo").SelectedIndex = filter;
                Field<TextBox>(dlg, "FileNameEdit").Text = name;
                Field<Button>(dlg, "OpenSaveBtn").PerformClick();
            });
            return Directory.GetFiles(dir).Single(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        [Fact]
        public void ExportImageWritesThePageAtPrintResolutionAsPngOrJpegByTheFilter()
        {
            Open(TemplateKind.WhiteP1);
            string png = Export(UICommand.ExportImage, "page", 0), jpeg = Export(UICommand.ExportImage, "jpeg", 1);
            var image = new Bitmap(png);
            Assert.Equal(new Size(2100 * 300 / 254, 2970 * 300 / 254), image.Size);
            AssertPage(new Bitmap(image, image.Width / 8, image.Height / 8));
            Assert.True(png.EndsWith(".png") && jpeg.EndsWith(".jpg") && File.ReadAllBytes(jpeg).Take(2).SequenceEqual(new byte[] { 0xFF, 0xD8 }));
        }

        [Fact]
        public void ExportPdfWritesAPdfOfThePage()
        {
            Open(TemplateKind.WhiteP1);
            AssertPage(Assert.Single(Render(Export(UICommand.ExportPdf, "page", 0), 30)));
        }

        /// <summary>The points of the part (fractions of the page) of page darker than limit in each colour: text and black lines, not the bars.</summary>
        static Point[] Dark(Bitmap page, RectangleF part, int limit) =>
            Enumerable.Range((int)(part.Top * page.Height), (int)(part.Height * page.Height)).SelectMany(y => Enumerable.Range((int)(part.Left * page.Width), (int)(part.Width * page.Width))
                .Where(x => { Color c = page.GetPixel(x, y); return c.R < limit && c.G < limit && c.B < limit; }).Select(x => new Point(x, y))).ToArray();

        /// <summary>The share of the points that have one of others within two pixels.</summary>
        static double Near(Point[] points, Point[] others)
        {
            var set = new System.Collections.Generic.HashSet<Point>(others);
            return points.Count(p => Enumerable.Range(-2, 5).Any(dx => Enumerable.Range(-2, 5).Any(dy => set.Contains(new Point(p.X + dx, p.Y + dy))))) / (double)Math.Max(1, points.Length);
        }

        /// <summary>The graph's texts and lines in part of printed are where the export (scaled to it) has them, and no others.</summary>
        static void AssertGraphAsExported(Bitmap export, Bitmap printed, RectangleF part)
        {
            // Scaled down, thin strokes turn grey: the dark points of either are looked for among the grey and dark of the other.
            var scaled = new Bitmap(export, printed.Size);
            double found = Near(Dark(scaled, part, 110), Dark(printed, part, 230)), extra = Near(Dark(printed, part, 110), Dark(scaled, part, 230));
            Assert.True(found > 0.9 && extra > 0.9, $"{found:P0} of the export's texts printed, {extra:P0} of the printed ones exported");
        }

        [Fact]
        public void AGraphPrintsOnAPageAndOnAPosterWithItsTextsWhereTheExportHasThem()
        {
            Open(TemplateKind.WhiteP1);
            var data = new TelbeRo.Cube.Common.Graph.GraphData { GraphType = TelbeRo.Cube.Common.Graph.GraphData.GraphObjectType.Bar, GraphTitle = "Shop Sales", DataInsideVisible = true };
            data.ItemListHorz.AddRange(new[] { "Apr", "May", "Jun" });
            data.ItemListVert.AddRange(new[] { "Tokyo", "Osaka" });
            data.NumDatas.AddRange(new[] { "30", "50", "70", "20", "40", "60" });
            data.TableDataRowCount = 2;
            var graph = new GraphObject { Data = data, Rectangle = new RectangleF(150, 150, 1800, 1000) };
            form.CommandManager.Execute(new TelbeRo.Cube.Leaflet.Commands.DrawObjectCommand.InsertCommand(form.Project, form.EditView, graph));
            var export = new Bitmap(Export(UICommand.ExportImage, "page", 0));
            var part = new RectangleF(150 / 2100f, 150 / 2970f, 1800 / 2100f, 1000 / 2970f);
            AssertGraphAsExported(export, Assert.Single(Printed<PrintPreviewForm>(UICommand.Print, PrintButton, 100)), part);

            // The poster's upper sheets side by side are the upper half of the page.
            Array.ForEach(Directory.GetFiles(dir), File.Delete);
            Bitmap[] sheets = Printed<PosterPrintForm>(UICommand.PrintPoster, poster => poster.Controls.OfType<Button>().Single(b => b.Text == "印刷").PerformClick(), 50);
            var top = new Bitmap(sheets[0].Width * 2, sheets[0].Height);
            using (var g = Graphics.FromImage(top))
            {
                g.DrawImage(sheets[0], 0, 0, sheets[0].Width, sheets[0].Height);
                g.DrawImage(sheets[1], sheets[0].Width, 0, sheets[0].Width, sheets[0].Height);
            }
            AssertGraphAsExported(export.Clone(new Rectangle(0, 0, export.Width, export.Height / 2), export.PixelFormat), top, new RectangleF(part.X, part.Y * 2, part.Width, part.Height * 2));
        }

        [DllImport("libcups.so.2")]
        static extern void cupsSetServer(string server);

        // No printer, without touching the machine's CUPS: this thread's libcups asks a port where no scheduler listens,
        // so Mono's PrinterSettings.InstalledPrinters, which Utility.IsPrinterEmpty counts, finds none.
        [Fact]
        public void PrintingWithoutAPrinterSaysSo()
        {
            Open(TemplateKind.WhiteP1);
            var texts = new System.Collections.Generic.List<string>();
            cupsSetServer("127.0.0.1:9");
            try
            {
                foreach (UICommand cmd in new[] { UICommand.Print, UICommand.PrintPoster })
                    WhileModal<Form>(cmd, box => { texts.Add(Field<string>(box, "msgbox_text")); box.DialogResult = DialogResult.OK; });
            }
            finally { cupsSetServer(null); }
            Assert.Equal(2, texts.Count(t => t.StartsWith("プリンターがありません。")));
        }
    }
}
