/*
 * Drives the pocket bar's compare, index-print and photo-import buttons, and the file dialog, end
 * to end on a fresh temporary folder. ShowBar makes that folder the bar's one pocket and pumps
 * messages until the three seeded files are listed with thumbnails. WhenShown arms a timer before
 * a click that opens another form, so its callback can inspect and close that form while the click
 * is still running. Waits go through Pump, which polls a condition with DoEvents and fails the
 * test when time runs out. Colours are compared loosely with Near, because JPEG encoding and
 * scaling shift pixel values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.PaintLib.QGX.Image;
using TelbeRo.Cube.PaintLib.QGX.Serialize;
using TelbeRo.Cube.PaintLib.QGX.Utility;
using Xunit;

namespace Leaflet.Tests
{
    // libgdiplus and pango are not safe to draw with from several threads, so these run alone, after the parallel tests.
    [CollectionDefinition(nameof(PocketJobTests), DisableParallelization = true)]
    public class PocketJobCollection { }

    // The pocket's jobs through its real forms under Xvfb. Designer fields and handlers are private, so controls are
    // reached by reflection and driven with PerformClick; threads and timers are waited for with DoEvents.
    [Collection(nameof(PocketJobTests))]
    public class PocketJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder and never sees
        /// another test's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "pocket-" + Guid.NewGuid().ToString("N"));

        // a.jpg red, b.png blue and c.qgx green (stored by the QGX serializer).
        public PocketJobTests()
        {
            Directory.CreateDirectory(dir);
            SaveImage("a.jpg", Color.Red, ImageFormat.Jpeg);
            SaveImage("b.png", Color.Blue, ImageFormat.Png);
            var picture = new QPicture();
            picture.Create(24, 40, 30, 1);
            // Fills the whole 40×30 first layer; the thumbnail test expects this colour back as
            // Color.Lime.
            picture.Layers[0].Dib.FillPixel(0, 0, 40, 30, 0x00ff00);
            using (var stream = File.Create(Path.Combine(dir, "c.qgx")))
            using (var writer = new QStreamBitWriter(stream))
                QPictureSerializer.Store(picture, null, writer);
        }

        /// <summary>
        /// The recursive delete also removes files that tests add, such as d.png or さくひん01.png.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        void SaveImage(string name, Color color, ImageFormat format)
        {
            using (var bmp = new Bitmap(40, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                bmp.Save(Path.Combine(dir, name), format);
            }
        }

        /// <summary>
        /// If the named private field is not found on the runtime type, GetField returns null and
        /// the call throws, so a renamed designer field fails the test here.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Pump(Func<bool> done, int seconds = 20)
        {
            // Checks done before each round of DoEvents, then sleeps 20 ms; the assert evaluates
            // done once more, so a condition met right at the deadline still passes.
            for (var watch = Stopwatch.StartNew(); !done() && watch.Elapsed.TotalSeconds < seconds; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        // A timer (it ticks inside modal loops too) runs act once on the first visible open form that match accepts.
        static IDisposable WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // The timer is disposed before act runs, so it cannot fire again while act
                    // pumps messages itself.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
            // Returned so callers can dispose it with using; until then it keeps ticking while no
            // form matches.
            return timer;
        }

        /// <summary>
        /// Sums the per-channel differences: a JPEG red of (250,4,2) against (255,0,0) gives
        /// 5+4+2=11 and passes, while blue against red gives 255+0+255=510.
        /// </summary>
        static bool Near(Color c, Color want) => Math.Abs(c.R - want.R) + Math.Abs(c.G - want.G) + Math.Abs(c.B - want.B) < 80;

        /// <summary>
        /// Copies the image into a new Bitmap so GetPixel works on any Image; for a 40×30 image it
        /// samples (20,15).
        /// </summary>
        static Color Center(Image image) => new Bitmap(image).GetPixel(image.Width / 2, image.Height / 2);

        static Color Center(Control control)
        {
            var bmp = new Bitmap(control.Width, control.Height);
            // DrawToBitmap captures what the control paints, so panels that draw their image while
            // painting can be sampled.
            control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
            return Center(bmp);
        }

        // A form hosting a pocket bar whose one pocket is dir (the program reads them from CubeNet.ini), listed with thumbnails.
        Form ShowBar(out PocketBar bar, out FileListView list)
        {
            var host = new Form { ClientSize = new Size(700, 500) };
            bar = new PocketBar { Dock = DockStyle.Fill };
            // Set by reflection before the bar is added to the host and shown.
            typeof(PocketBar).GetField("pockets", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, new[] { new Pocket(PocketKind.Folder, "テスト", dir) });
            host.Controls.Add(bar);
            host.Show();
            // The local copy is needed because an out parameter cannot be captured by the Pump
            // lambda.
            FileListView view = list = Field<FileListView>(bar, "fileListView");
            // Returns only once all three seeded files are listed, each with its thumbnail made.
            Pump(() => Listed(view, 3));
            return host;
        }

        /// <summary>
        /// True only when the count matches exactly and every item reports HasMakedThumbnail, so a
        /// pending thumbnail keeps Pump waiting.
        /// </summary>
        static bool Listed(FileListView list, int count) =>
            list.Items.Count == count && list.Items.Cast<ListViewItem>().All(i => ((FileListViewItemInfo)i.Tag).HasMakedThumbnail);

        [Fact]
        public void PocketBarListsTheFoldersImagesAsThumbnailsAndFollowsANewFile()
        {
            using (ShowBar(out PocketBar bar, out FileListView list))
            {
                // Finds the item by its text (Single throws on a missing or duplicate name) and
                // samples its large-image-list entry at LargeIconIndex.
                Func<string, Color> thumbnail = name => Center(list.LargeImageList.Images[
                    ((FileListViewItemInfo)list.Items.Cast<ListViewItem>().Single(i => i.Text == name).Tag).LargeIconIndex]);
                Assert.True(Near(thumbnail("a.jpg"), Color.Red) && Near(thumbnail("b.png"), Color.Blue) && Near(thumbnail("c.qgx"), Color.Lime));

                // Written after the first listing, so the count reaching 4 shows the bar picked up
                // the new file, with its thumbnail, on its own.
                SaveImage("d.png", Color.Yellow, ImageFormat.Png);
                Pump(() => Listed(list, 4));
                Assert.True(Near(thumbnail("d.png"), Color.Yellow));
            }
        }

        [Fact]
        public void CompareShowsTheTwoSelectedImagesSideBySide()
        {
            using (ShowBar(out PocketBar bar, out FileListView list))
            {
                // Selects a.jpg and b.png and deselects c.qgx, so exactly two images go to
                // compare.
                foreach (ListViewItem item in list.Items)
                    item.Selected = item.Text != "c.qgx";
                Color left = Color.Empty, right = Color.Empty;
                // Armed before the click so the timer finds the compare form once it is visible;
                // the assert right after the click relies on this callback having run by then.
                WhenShown(f => f is ImageCompareForm, f =>
                {
                    left = Center(Field<Panel>(f, "leftPanel"));
                    right = Center(Field<Panel>(f, "rightPanel"));
                    f.Close();
                });
                Field<ToolStripButton>(bar, "compareToolBtn").PerformClick();
                // The order matters: a.jpg (red) must be on the left and b.png (blue) on the
                // right.
                Assert.True(Near(left, Color.Red) && Near(right, Color.Blue), left + " " + right);
            }
        }

        // cups-pdf (the printer stand-in) writes to Out in /etc/cups/cups-pdf.conf, ${HOME}/PDF; unknown users' jobs go to ANONYMOUS.
        static string[] Pdfs() => new[] { Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF"), "/var/spool/cups-pdf/ANONYMOUS" }
            .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.pdf")).ToArray();

        [Fact]
        public void IndexPrintWizardChoosesLaysOutPreviewsAndPrintsThePhotos()
        {
            // Snapshot of the existing PDFs, so the new one is found by set difference.
            string[] before = Pdfs();
            using (ShowBar(out PocketBar bar, out FileListView list))
            {
                var pages = new string[2];
                var colors = new Color[2];
                WhenShown(f => f is IndexPrintForm, f =>
                {
                    var view = Field<IndexPrintTargetView>(f.Controls.OfType<SelectPhotoPage>().Single(), "indexPrintTargetView");
                    // Waits until all three photos are listed with thumbnails before unchecking
                    // the QGX file.
                    Pump(() => view.Items.Count == 3 && view.Items.All(i => i.CreatedThumbnail));
                    view.Items.Single(i => i.DisplayName == "c.qgx").Checked = false;
                    Field<Button>(f, "nextButton").PerformClick();
                    // One photo per sheet; with two photos left checked, the preview should have
                    // two pages.
                    Field<RadioButton>(f.Controls.OfType<PrintSettingPage>().Single(), "_1x1RadioBtn").Checked = true;
                    Field<Button>(f, "nextButton").PerformClick();
                    var preview = f.Controls.OfType<PreviewPage>().Single();
                    for (int i = 0; i < 2; i++)
                    {
                        // Label and preview centre are read before the preview's next button moves
                        // on to the following page.
                        pages[i] = Field<Label>(preview, "pageLabel").Text;
                        colors[i] = Center(Field<PictureBox>(preview, "previewPictureBox").Image);
                        Field<Button>(preview, "nextButton").PerformClick();
                    }
                    Field<Button>(f, "printButton").PerformClick();
                });
                Field<ToolStripButton>(bar, "printToolBtn").PerformClick();
                Assert.Equal(new[] { "1/2", "2/2" }, pages);
                Assert.True(Near(colors[0], Color.Red) && Near(colors[1], Color.Blue), colors[0] + " " + colors[1]);
            }
            string pdf = null;
            // Allows up to 60 s, and a PDF is only accepted once its text ends with %%EOF, so a
            // half-written file is never read.
            Pump(() => (pdf = Pdfs().Except(before).FirstOrDefault()) != null && File.ReadAllText(pdf).TrimEnd().EndsWith("%%EOF"), 60);
            // Matches /Type /Page page objects but not the /Pages tree node; two photos give two
            // pages.
            Assert.Equal(2, Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page\b(?!s)").Count);
            File.Delete(pdf);
        }

        [Fact]
        public void ImportStartsThePhotoImporter()
        {
            // The bar starts PhotoProc.exe beside the program; under the test host that is the SDK's folder.
            string target = Path.Combine(Application.StartupPath, "PhotoProc.exe");
            // Only a copy made here is deleted afterwards; an existing PhotoProc.exe is left as it
            // is.
            bool placed = !File.Exists(target);
            if (placed)
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(PocketBar).Assembly.Location), "PhotoProc.exe"), target);
            // Set if a modal box appears instead of the importer starting, which fails the test.
            string warning = null;
            // Under Mono the started .exe runs as mono-sgen with "PhotoProc.exe /takein" on its command line.
            Func<Process[]> started = () => Process.GetProcesses().Where(p =>
                { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("PhotoProc.exe\0/takein"); } catch (IOException) { return false; } }).ToArray();
            try
            {
                using (ShowBar(out PocketBar bar, out FileListView list))
                using (WhenShown(f => f.Modal, f => { warning = f.Text; f.Close(); }))
                {
                    Field<ToolStripButton>(bar, "importPhotoToolBtn").PerformClick();
                    // Either outcome ends the wait: a modal box appeared, or a matching process
                    // was seen.
                    Pump(() => warning != null || started().Length > 0);
                }
            }
            finally
            {
                // Kills any importer that was started even when the wait timed out, so no process
                // outlives the test.
                Array.ForEach(started(), p => p.Kill());
                if (placed)
                    File.Delete(target);
            }
            Assert.Null(warning);
        }

        // Shows the dialog on dir, selects the file (if any), presses its OK button and returns the names it listed.
        string[] Confirm(CubeFileDialog dlg, string select)
        {
            dlg.InitialDirectory = dir;
            dlg.Show();
            var list = Field<FileListView>(dlg, "fileListView");
            // Waits only for a first item, since the filter can list fewer names than there are
            // files.
            Pump(() => list.Items.Count > 0);
            string[] names = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            if (select != null)
                list.Items.Cast<ListViewItem>().Single(i => i.Text == select).Selected = true;
            Field<Button>(dlg, "OpenSaveBtn").PerformClick();
            return names;
        }

        [Fact]
        public void FileDialogOpensAFileOfTheFilter()
        {
            using (var dlg = CubeFileDialog.CreateOpenFileDialog("PNG画像|*.png|すべて|*.*"))
            {
                // The first filter entry applies: of a.jpg, b.png and c.qgx, only b.png matches
                // *.png.
                Assert.Equal(new[] { "b.png" }, Confirm(dlg, "b.png"));
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(Path.Combine(dir, "b.png"), dlg.FileName);
            }
        }

        [Fact]
        public void FileDialogSavesUnderTheNextFreeNumberAndAsksBeforeOverwriting()
        {
            // Takes number 01, so the default name さくひん must move on to 02.
            SaveImage("さくひん01.png", Color.Blue, ImageFormat.Png);
            using (var dlg = CubeFileDialog.CreateSaveFileDialog("", "さくひん", "PNG画像|*.png"))
            {
                Confirm(dlg, null);
                Assert.Equal(Path.Combine(dir, "さくひん02.png"), dlg.FileName);
            }

            string asked = null;
            using (var dlg = CubeFileDialog.CreateSaveFileDialog(Path.Combine(dir, "b.png"), "", "PNG画像|*.png"))
            using (WhenShown(f => f != dlg && f.Modal, f => { asked = f.Text; f.DialogResult = DialogResult.Yes; }))
            {
                Confirm(dlg, null);
                // The question box carries the save dialog's title.
                Assert.Equal(dlg.Text, asked);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(Path.Combine(dir, "b.png"), dlg.FileName);
            }
        }
    }
}
