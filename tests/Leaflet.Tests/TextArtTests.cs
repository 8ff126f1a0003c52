/*
 * Covers the 2D and 3D text art: both renderers drawn into bitmaps, chunk round trips of their
 * data, and the Matrix3D and Vector3D conventions. It also drives the insert and edit commands
 * through the editor's menu and dialogs. Draw renders into a fresh bitmap and returns its pixels
 * row by row, which the tests count by colour. Drive acts in a command's dialog from a timer tick,
 * because the command blocks in the dialog's modal loop; a second timer answers any message box
 * raised by OK. Leaflet runs each UI test in an editor window on a new A4 project.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Common.Drawing.TextArt2D;
using TelbeRo.Cube.Common.Drawing.TextArt3D;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class TextArtTests
    {
        /// <summary>
        /// Uses an empty prefix. The same helper serves both the round trips and the byte-for-byte
        /// state comparisons.
        /// </summary>
        static byte[] Chunks(IChunkSerializable obj) { var s = new MemoryStream(); ChunkSerializer.Serialize(s, "", obj); return s.ToArray(); }

        static Color[] Draw(int width, int height, Action<Graphics> draw)
        {
            using (var bmp = new Bitmap(width, height))
            {
                // The bitmap is not cleared, so untouched pixels stay transparent (alpha 0).
                using (var g = Graphics.FromImage(bmp)) draw(g);
                // Row-major order: at width 240, index 241 is pixel (1,1).
                return Enumerable.Range(0, width * height).Select(i => bmp.GetPixel(i % width, i / width)).ToArray();
            }
        }

        /// <summary>
        /// The offset (40,30) gives the glyph a margin inside the 240 x 160 bitmap.
        /// </summary>
        static Color[] Render2D(string text, DesignID id) => Draw(240, 160, g => { g.TranslateTransform(40, 30); TelbeRo.Cube.Common.Drawing.TextArt2D.Renderer.Render(g, new TextArt2DData { Text = text, DesignID = id }); });

        [Fact]
        public void Each2DDesignPaintsTheGlyphOnABitmap()
        {
            // The tile designs paint their tile for a space too; the glyph is what "あ" adds.
            foreach (DesignID id in Enum.GetValues(typeof(DesignID)))
                Assert.True(Render2D("あ", id).Zip(Render2D(" ", id), (a, b) => a != b).Count(changed => changed) > 800, id.ToString());
        }

        [Fact]
        public void The3DRendererShowsALitSideBesideTheSurfaceOfTheTurnedText()
        {
            var data = new TextArt3DData { Text = "口", Thickness = 40, LightKind = LightKind.UnderRight, SurfaceColor = Color.FromArgb(229, 0, 18), SideColor = Color.FromArgb(0, 91, 171),
                RotateMatrix = Matrix3D.CreateYRotateMatrix(0.6f) * Matrix3D.CreateXRotateMatrix(-0.4f) };
            var renderer = new TelbeRo.Cube.Common.Drawing.TextArt3D.Renderer(data);
            renderer.PrepareRender();
            RectangleF bounds = renderer.Get2DBounds();
            // The bitmap is the bounds plus 10 pixels on each side. Translating by 10 - bounds.X
            // puts the bounds' left edge at x 10. Only fully opaque pixels are kept.
            var pixels = Draw((int)bounds.Width + 20, (int)bounds.Height + 20, g => { g.TranslateTransform(10 - bounds.X, 10 - bounds.Y); renderer.Render(g); }).Where(c => c.A == 255).ToList();
            // Surface pixels are red-dominant and side pixels blue-dominant by more than 60,
            // matching the two colours set above. Blended pixels fall in neither list.
            var surface = pixels.Where(c => c.R > c.B + 60).ToList();
            var side = pixels.Where(c => c.B > c.R + 60).ToList();
            // The right and lower sides turn towards the eye; lit, the faces turned different ways take different shades.
            Assert.True(surface.Count > 500 && side.Count > surface.Count / 10, surface.Count + " " + side.Count);
            // More than three distinct side shades show that the lighting varies across the faces.
            Assert.True(side.Select(c => c.ToArgb()).Distinct().Count() > 3);
        }

        [Fact]
        public void TextArtDataSurviveAChunkRoundTrip()
        {
            // FontFace and Italic after DesignID, which sets them from the design.
            var data2D = new TextArt2DData { Text = "春\r\n夏", DesignID = DesignID.D027, Vertical = true, FontFace = "IPAGothic", Italic = true };
            var data3D = new TextArt3DData { Text = "秋", FontFace = "IPAMincho", Thickness = 33.5f, Vertical = true, LightKind = LightKind.UnderRight,
                SurfaceColor = Color.Gold, SideColor = Color.Navy, EdgeColor = Color.White, RotateMatrix = Matrix3D.CreateZRotateMatrix(0.3f) };
            TextArt2DData back2D = new TextArt2DData();
            TextArt3DData back3D = new TextArt3DData();
            ChunkSerializer.Unserialize(Chunks(data2D), "", back2D);
            ChunkSerializer.Unserialize(Chunks(data3D), "", back3D);
            // Reading the design keeps the font that was stored with it.
            Assert.Equal(("春\r\n夏", DesignID.D027, "IPAGothic", true, true), (back2D.Text, back2D.DesignID, back2D.FontFace, back2D.Italic, back2D.Vertical));
            // Serialising again and comparing the bytes checks every stored 3D field at once.
            Assert.Equal(Chunks(data3D), Chunks(back3D));
            Assert.Equal(data3D.RotateMatrix.M.Cast<float>(), back3D.RotateMatrix.M.Cast<float>());
        }

        [Fact]
        public void MatricesApplyLeftFirstAndTheCrossProductIsRightHanded()
        {
            // Rotate, then move: the order PrepareRender builds (the rotation, then the push away from the eye).
            Matrix3D turn = Matrix3D.CreateZRotateMatrix((float)Math.PI / 2), move = Matrix3D.CreateTranslateMatrix(10, 0, 0);
            // turn maps (1,0,0) to (0,1,0) and move then gives (10,1,0). With move first, (11,0,0)
            // turns to (0,11,0). So the left factor applies first.
            Vector3D a = (turn * move).Transform(new Vector3D(1, 0, 0)), b = (move * turn).Transform(new Vector3D(1, 0, 0));
            Assert.Equal((10.0, 1.0, 0.0, 11.0), (Math.Round(a.X, 4), Math.Round(a.Y, 4), Math.Round(b.X, 4), Math.Round(b.Y, 4)));
            // x cross y gives +z, so the cross product is right-handed.
            Vector3D z = new Vector3D(1, 0, 0).OuterProduct(new Vector3D(0, 1, 0));
            Assert.Equal((0f, 0f, 1f), (z.X, z.Y, z.Z));
        }

        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        /// <summary>
        /// First throws if no item at any level carries cmd.
        /// </summary>
        static void Run(Form form, UICommand cmd) => Items(form.MainMenuStrip.Items).First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        /// <summary>
        /// Searches all nested controls; Single throws if the name matches none or several.
        /// </summary>
        static T Find<T>(Form dialog, string name) where T : Control => (T)dialog.Controls.Find(name, true).Single();

        /// <summary>Runs cmd and, once its dialog of type T is shown, does what a user does there and presses OK.</summary>
        static void Drive<T>(MainForm form, UICommand cmd, Action<T> user) where T : Form
        {
            string warning = null;
            // An exception thrown in the tick would surface inside the modal loop. It is kept here
            // and rethrown once Run returns.
            Exception failure = null;
            // A timer does not tick while its own tick runs, so a second one answers the warning that OK may give.
            Timer answer = new Timer { Interval = 200 }, timer = new Timer { Interval = 200 };
            answer.Tick += (_, __) =>
            {
                // The message box is found by its type name.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) { warning = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box); box.DialogResult = DialogResult.OK; }
            };
            timer.Tick += (_, __) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                // answer runs only around the OK click, so only a message box raised by OK is
                // answered.
                try { user(dialog); answer.Start(); Find<Button>(dialog, "okButton").PerformClick(); answer.Stop(); }
                catch (Exception ex) { failure = ex; }
                // libgdiplus records an empty metafile, so the 2D OK refuses ("文字を入力してください。"); the dialog is then closed
                // with the result that OK gives on Windows.
                if (dialog.Visible) dialog.DialogResult = failure == null ? DialogResult.OK : DialogResult.Cancel;
            };
            // The using blocks dispose both timers after Run returns, that is, after the dialog
            // has closed.
            using (answer) using (timer) { timer.Start(); Run(form, cmd); }
            if (failure != null) throw failure;
            // The only warning allowed is the refusal named in the comment above.
            Assert.Contains(warning, new[] { null, "文字を入力してください。" });
        }

        /// <summary>Clicks a tile of the dialog's designTileView.</summary>
        static void ClickTile(Form dialog, int index)
        {
            var tiles = Find<Control>(dialog, "designTileView");
            // GetItemRect is private to TileView and is reached by reflection.
            var rect = (Rectangle)typeof(TelbeRo.Common.Forms.TileView).GetMethod("GetItemRect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tiles, new object[] { index });
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tiles, new object[] { new MouseEventArgs(MouseButtons.Left, 1, rect.X + 5, rect.Y + 5, 0) });
        }

        /// <summary>Opens the editor on a new A4 leaflet, runs job on it and closes it.</summary>
        static void Leaflet(Action<MainForm, Page> job)
        {
            using (var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName())))
            {
                form.Show();
                Application.DoEvents();
                job(form, form.Project.CurPage);
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        /// <summary>The pixels of the page (drawn at a fifth) inside the page rectangle rc that are not white.</summary>
        static int Inked(MainForm form, RectangleF rc)
        {
            // At a fifth, a page rectangle (1000, 1400, 200, 100) covers pixels (200, 280, 40,
            // 20).
            Color[] page = Draw(420, 594, g => form.EditView.DrawPage(g, new Rectangle(0, 0, 420, 594)));
            Rectangle r = Rectangle.Round(new RectangleF(rc.X / 5, rc.Y / 5, rc.Width / 5, rc.Height / 5));
            return Enumerable.Range(0, page.Length).Count(i => r.Contains(i % 420, i / 420) && page[i].ToArgb() != Color.White.ToArgb());
        }

        [Fact]
        public void InsertTextArt2DPutsTheDesignedTextMidPageAndEditReplacesItAtTheSameScale() => Leaflet((form, page) =>
        {
            // Tile index 3 is expected to select DesignID.D003, as the next assert checks.
            Drive<TextArt2DForm>(form, UICommand.InsertTextArt2D, d => { Find<TextBox>(d, "textBox").Text = "はる"; ClickTile(d, 3); Find<CheckBox>(d, "italicCheckBox").Checked = true; });
            var art = (TextArt2DObject)Assert.Single(page.DrawObjects);
            Assert.Equal(("はる", DesignID.D003, true), (art.Data.Text, art.Data.DesignID, art.Data.Italic));
            RectangleF rc = art.Rectangle;
            Assert.Equal(new[] { 0 }, form.EditView.Selection);
            // The art's centre, rounded, must be the page centre.
            Assert.Equal((page.Size.Width / 2, page.Size.Height / 2), ((float)Math.Round(rc.X + rc.Width / 2), (float)Math.Round(rc.Y + rc.Height / 2)));
            // Two characters side by side make the art wider than tall.
            Assert.InRange(rc.Width / rc.Height, 1.5f, 3f);
            Assert.True(Inked(form, rc) > 200);
            // The inserted state is kept as bytes to compare after Undo.
            byte[] inserted = Chunks(art);

            // The box must open holding the current text before it is replaced.
            Drive<TextArt2DForm>(form, UICommand.Edit, d => { Assert.Equal("はる", Find<TextBox>(d, "textBox").Text); Find<TextBox>(d, "textBox").Text = "はるなつ"; });
            // Twice the characters at the same scale, round the same centre.
            Assert.Equal("はるなつ", art.Data.Text);
            Assert.InRange(art.Rectangle.Width / rc.Width, 1.8f, 2.2f);
            // The centre X must match to one decimal place.
            Assert.Equal(rc.X + rc.Width / 2, art.Rectangle.X + art.Rectangle.Width / 2, 1);
            Run(form, UICommand.Undo);
            // art is the same reference that Edit changed in place, so this passes only if Undo
            // restores that object's data exactly.
            Assert.Equal(inserted, Chunks(art));
        });

        [Fact]
        public void InsertTextArt3DPutsTheTurnedColouredTextOnThePage() => Leaflet((form, page) =>
        {
            Drive<TextArt3DForm>(form, UICommand.InsertTextArt3D, d =>
            {
                Find<TextBox>(d, "textBox").Text = "なつ";
                Find<RadioButton>(d, "redRadioButton").PerformClick();
                ClickTile(d, 1);
                // After the dialog closes, the asserts expect a 5 degree turn about Y.
                Find<Button>(d, "yButton1").PerformClick();
            });
            var art = (TextArt3DObject)Assert.Single(page.DrawObjects);
            Assert.Equal(("なつ", Color.FromArgb(237, 133, 153).ToArgb(), Color.FromArgb(229, 0, 18).ToArgb()), (art.Data.Text, art.Data.SurfaceColor.ToArgb(), art.Data.SideColor.ToArgb()));
            // The expected turn is converted from degrees to radians and compared as a flat float
            // sequence.
            Assert.Equal(Matrix3D.CreateYRotateMatrix((float)(5 * Math.PI / 180)).M.Cast<float>(), art.Data.RotateMatrix.M.Cast<float>());
            Assert.True(Inked(form, art.Rectangle) > 200);
        });
    }
}
