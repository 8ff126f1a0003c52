/*
 * Drives a shown MainForm end to end with a real JPEG: dropping files on the page, editing the
 * photo in the image effect dialog, filling navi template frames, and saving and reopening a
 * leaflet. Each test instance gets its own temporary folder holding the two-colour photo, which
 * Dispose removes. Helpers reach the form's private drag handlers and protected mouse handlers by
 * reflection, and click tool strip items by the command in their tag. Modal dialogs are answered
 * from a timer that fires while the dialog's message loop runs. Snapshots serialized to bytes
 * prove exact undo; other checks use tolerances because JPEG colours and view pixels are
 * approximate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Common.Drawing.ImageEffects;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    // Photos come in as the pocket bar and the file manager give them (FileDrop paths), through MainForm's drag handlers.
    public class ImageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes into a fresh folder with
        /// a random name.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "image-" + Guid.NewGuid().ToString("N"))).FullName;
        string Photo => Path.Combine(dir, "photo.jpg");

        // A 320 x 240 JPEG: the left half warm (200, 90, 60), the right half cool (60, 110, 190).
        public ImageTests()
        {
            using (var bmp = new Bitmap(320, 240))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(60, 110, 190));
                // The warm fill covers x 0 to 159. Photo x 80 therefore samples the warm half and
                // x 240 the cool half in the checks below.
                g.FillRectangle(new SolidBrush(Color.FromArgb(200, 90, 60)), 0, 0, 160, 240);
                bmp.Save(Photo, ImageFormat.Jpeg);
            }
        }
        /// <summary>
        /// Deletes recursively, which also removes a leaflet saved into the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Opens an A4 project from the given template with a throwaway recent-files list. Showing
        /// the form and pumping messages lays out the edit view, so PageRectangle has real bounds.
        /// </summary>
        static MainForm Open(TemplateKind kind = TemplateKind.WhiteP1)
        {
            var form = new MainForm(new Template(PaperKind.A4, kind).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            return form;
        }
        /// <summary>
        /// Clearing Modified first keeps Close from stopping on a question about unsaved changes.
        /// </summary>
        static void Close(MainForm form) { form.CommandManager.Modified = false; form.Close(); form.Dispose(); }
        /// <summary>
        /// Flattens a tool strip's items depth first, each parent ahead of its drop-down children,
        /// at any depth.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));
        /// <summary>
        /// Clicks the first item whose tag is command info for cmd, searching the tool strips
        /// placed directly on the form; First throws if no item carries it.
        /// </summary>
        static void Run(Form form, UICommand cmd) =>
            form.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();
        /// <summary>
        /// Serializes with an empty prefix; byte-equal snapshots mean the object was restored
        /// exactly, not just to something similar.
        /// </summary>
        static byte[] Snapshot(IChunkSerializable obj) { var s = new MemoryStream(); ChunkSerializer.Serialize(s, "", obj); return s.ToArray(); }
        /// <summary>
        /// Invokes a non-public instance method found on type by name; args must match its
        /// parameters.
        /// </summary>
        static void Call(object target, Type type, string name, params object[] args) => type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        static PointF Center(RectangleF rc) => new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2);
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();
        // Within a few page units: a pixel of the view is about 2.5.
        static bool Near(RectangleF a, RectangleF b) => new[] { a.X - b.X, a.Y - b.Y, a.Width - b.Width, a.Height - b.Height }.All(d => Math.Abs(d) < 5);
        // Drags paths over the page point and drops them there if taken; returns the effect DragOver showed.
        static DragDropEffects Drop(MainForm form, PointF pt, params string[] paths)
        {
            Rectangle rect = form.EditView.PageRectangle;
            SizeF size = form.Project.CurPage.Size;
            // Scales the page point into the page's view rectangle, then converts it to screen
            // coordinates, which DragEventArgs carry. Example: on an A4 page 2100 units wide, x
            // 800 lands 800/2100 of the way across PageRectangle.
            Point screen = form.EditView.PointToScreen(new Point((int)(rect.X + pt.X * rect.Width / size.Width), (int)(rect.Y + pt.Y * rect.Height / size.Height)));
            // Copy is the only effect allowed and the effect starts as None, so a handler must set
            // it to accept the drop.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None);
            foreach (string name in new[] { "editView_DragEnter", "editView_DragOver", "editView_DragDrop" })
                if (name != "editView_DragDrop" || e.Effect != DragDropEffects.None) Call(form, typeof(MainForm), name, form.EditView, e);
            Application.DoEvents();
            return e.Effect;
        }
        // Runs action; once a visible form that matches shows meanwhile, does user on it.
        static void While(Func<Form, bool> match, Action<Form> user, Action action)
        {
            // The WinForms timer ticks on the UI thread, so it still fires inside the modal loop
            // that action starts. It stops at the first match so user runs once. If no matching
            // form ever shows, user never runs.
            using (var timer = new Timer { Interval = 200, Enabled = true })
            {
                timer.Tick += (_, __) => { Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x)); if (f != null) { timer.Stop(); user(f); } };
                action();
            }
        }
        // Edit on the selected image, what the user does in its ImageEffectForm, then OK.
        static void Edit(MainForm form, Action<Form> user) =>
            While(f => f is ImageEffectForm, d => { user(d); Find<Button>(d, "okButton").PerformClick(); }, () => Run(form, UICommand.Edit));
        /// <summary>
        /// Sends a left-button press at from, a single move to to, and a release at to through the
        /// control's protected mouse handlers.
        /// </summary>
        static void Press(Control control, Point from, Point to)
        {
            foreach (var (name, pt) in new[] { ("OnMouseDown", from), ("OnMouseMove", to), ("OnMouseUp", to) })
                Call(control, typeof(Control), name, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
        }
        static void ClickTile(Form dialog, string tiles, int index)
        {
            Control view = Find<Control>(dialog, tiles);
            // Takes the bounds of the tile at index from TileView's private GetItemRect and
            // presses at their centre.
            var at = Point.Round(Center((Rectangle)typeof(TileView).GetMethod("GetItemRect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { index })));
            Press(view, at, at);
        }
        // The crop shape "rectangle", then its bottom-right handle dragged 80 pixels up and left (the photo shows at its size, centred).
        static void Crop(Form dialog)
        {
            ClickTile(dialog, "trimmingTileView", 1);
            Control panel = Find<Control>(dialog, "editPanel");
            // The panel centre plus half of the 320 x 240 photo is the photo's bottom-right
            // corner, where the handle sits.
            var corner = new Point(panel.ClientSize.Width / 2 + 160, panel.ClientSize.Height / 2 + 120);
            // Capture is held across the drag, as a real press would hold it, and released
            // afterwards.
            panel.Capture = true;
            Press(panel, corner, corner - new Size(80, 80));
            panel.Capture = false;
        }

        [Fact]
        public void APhotoDroppedOnThePageAppearsThereAtItsAspectRatioWhileOtherFilesAreRefused()
        {
            using (var form = Open())
            {
                // A lone .doc is refused at DragOver, so no drop happens and the page stays empty.
                Assert.Equal(DragDropEffects.None, Drop(form, new PointF(800, 1000), Path.Combine(dir, "notes.doc")));
                // A mix of the photo and a .doc is accepted, and only the photo becomes an object.
                Assert.Equal(DragDropEffects.Copy, Drop(form, new PointF(800, 1000), Photo, Path.Combine(dir, "notes.doc")));
                var image = Assert.IsType<ImageObject>(Assert.Single(form.Project.CurPage.DrawObjects));
                // The object keeps the file's original bytes rather than a re-encoded image.
                Assert.Equal(File.ReadAllBytes(Photo), image.FileData);
                // 320 / 240 is 1.33, checked to two decimals.
                Assert.Equal(4f / 3, image.Rectangle.Width / image.Rectangle.Height, 2);
                // The image is centred on the drop point to within five page units and becomes the
                // only selected object.
                Assert.True(Near(new RectangleF(800, 1000, 0, 0), new RectangleF(Center(image.Rectangle), SizeF.Empty)));
                Assert.Equal(new[] { 0 }, form.EditView.Selection);
                Close(form);
            }
        }

        [Fact]
        public void EachEffectOfTheImageEffectFormChangesThePixelsAsNamedAndIsUndone()
        {
            using (var form = Open())
            {
                // Dropped at x 1050, the middle of the page width.
                Drop(form, new PointF(1050, 1000), Photo);
                var image = (ImageObject)form.Project.CurPage.DrawObjects[0];
                byte[] before = Snapshot(image);
                RectangleF rc = image.Rectangle;
                // Maps a point of the 320 x 240 source onto ResultBitmap at whatever size it has.
                // If the result were 640 x 480, (80, 120) would read pixel (160, 240).
                Func<int, int, Color> at = (x, y) => image.ResultBitmap.GetPixel(x * image.ResultBitmap.Width / 320, y * image.ResultBitmap.Height / 240);
                // Checks use thresholds because JPEG shifts colours. Contrast pushes the warm
                // (200, 90, 60) to red above 215 and blue below 45. Transparency 50 gives an alpha
                // near 127, and sepia makes the cool half red over green over blue. The crop keeps
                // 240 x 160 of the photo, so the image shrinks to 3/4 of its width and 2/3 of its
                // height. As its centre stays put, each side moves in by (320 - 240) / 2 = 40, an
                // eighth of the width, and by 40 of 240 vertically, a sixth of the height.
                var effects = new (string name, Action<Form> user, Func<bool> named)[]
                {
                    ("lightness", d => Find<TrackBar>(d, "lightnessTrackBar").Value = 60, () => at(80, 120).G > 130 && at(240, 120).R > 100),
                    ("contrast", d => Find<TrackBar>(d, "contrastTrackBar").Value = 80, () => at(80, 120).R > 215 && at(80, 120).B < 45),
                    ("transparency", d => Find<TrackBar>(d, "transparencyTrackBar").Value = 50, () => Math.Abs(at(80, 120).A - 127) <= 2),
                    ("grayscale", d => ClickTile(d, "effectTileView", 0), () => new[] { at(80, 120), at(240, 120) }.All(c => c.R == c.G && c.G == c.B)),
                    ("sepia", d => ClickTile(d, "effectTileView", 1), () => at(240, 120).R > at(240, 120).G && at(240, 120).G > at(240, 120).B),
                    ("miniature", d => ClickTile(d, "effectTileView", 2), () => Math.Abs(at(80, 230).R - 200) + Math.Abs(at(80, 230).B - 60) > 30),
                    ("flare", d => ClickTile(d, "effectTileView", 3), () => at(70, 50).B > 150 && Math.Abs(at(315, 235).R - 60) < 15),
                    ("soft edge", d => ClickTile(d, "effectTileView", 4), () => at(0, 0).A == 0 && at(160, 120).A == 255),
                    ("ellipse", d => ClickTile(d, "trimmingTileView", 3), () => at(1, 1).A == 0 && at(160, 120).A == 255),
                    // A crop keeps the scale and the centre: the image shrinks to the part kept.
                    ("crop", Crop, () => image.ResultBitmap.Size == new Size(240, 160)
                        && Near(new RectangleF(rc.X + rc.Width / 8, rc.Y + rc.Height / 6, rc.Width * 3 / 4, rc.Height * 2 / 3), image.Rectangle)),
                };
                // Every effect starts from the original photo: it is applied and checked, then
                // undone. The undo must restore the serialized image byte for byte and leave
                // ResultBitmap null again.
                foreach (var effect in effects)
                {
                    Edit(form, effect.user);
                    Assert.True(image.ResultBitmap != null && effect.named(), effect.name);
                    Run(form, UICommand.Undo);
                    Assert.Equal(before, Snapshot(image));
                    Assert.Null(image.ResultBitmap);
                }
                Close(form);
            }
        }

        [Fact]
        public void APhotoDroppedOnANaviFrameFillsItThenTheNaviGoesToTextAndOnToTheFullEditorWithThePhotoInPlace()
        {
            using (var form = Open(TemplateKind.NaviP1))
            {
                Page page = form.Project.CurPage;
                // The navi template holds an image frame and locked text objects. index records
                // the frame's slot so the placed photo can be found there later.
                int index = page.DrawObjects.FindIndex(o => o is ImageTemplateObject);
                var frame = (ImageTemplateObject)page.DrawObjects[index];
                Assert.True(frame.Lock && page.DrawObjects.Count(o => o is TelbeRo.Cube.Leaflet.Draws.Texts.TextObject && o.Lock) >= 2);
                Assert.Equal(TemplateNaviStep.Image, form.Project.TemplateNaviStep);
                // Outside the frames the navi takes no photo.
                Assert.Equal(DragDropEffects.None, Drop(form, new PointF(5, 5), Photo));
                // Dropping on the frame's centre binds a new image to the frame, sized to the
                // frame and cut to its width-to-height ratio.
                Drop(form, Center(frame.Rectangle), Photo);
                var image = Assert.IsType<ImageObject>(frame.BindedObject);
                Assert.True(Near(frame.Rectangle, image.Rectangle));
                Assert.Equal(frame.Rectangle.Width / frame.Rectangle.Height, (float)image.ResultBitmap.Width / image.ResultBitmap.Height, 1);
                // Undo unbinds the photo; Redo binds it again for the rest of the test.
                Run(form, UICommand.Undo);
                Assert.Null(frame.BindedObject);
                Run(form, UICommand.Redo);
                // The footer's right-docked button advances the navi: first from the image step to
                // the text step, then out of the navi.
                Button next = form.Controls.OfType<TemplateNaviFooterControl>().Single().Controls.OfType<Button>().Single(b => b.Dock == DockStyle.Right);
                next.PerformClick();
                Assert.Equal(TemplateNaviStep.Text, form.Project.TemplateNaviStep);
                next.PerformClick();
                Application.DoEvents();
                // Leaving the navi removes the footer and clears the undo history.
                Assert.False(form.Project.IsTemplateNavi || form.Controls.OfType<TemplateNaviFooterControl>().Any() || form.CommandManager.CanUndo);
                // The frame's slot now holds a plain, unlocked image at the frame's place.
                var placed = Assert.IsType<ImageObject>(page.DrawObjects[index]);
                Assert.True(!placed.Lock && Near(frame.Rectangle, placed.Rectangle));
                Close(form);
            }
        }

        [Fact]
        public void AnImageLeafletSavedAndDroppedBackInOpensTheSameWithThePhotoBytesKeptOnceTheChangesAreAnswered()
        {
            // Saved inside the test folder, so Dispose removes it.
            string path = Path.Combine(dir, "photo.qlf");
            byte[] saved;
            using (var form = Open(TemplateKind.NaviP1))
            {
                // Fills the first image frame of a navi page, saves, and keeps a snapshot of the
                // page for comparison after reopening.
                Drop(form, Center(form.Project.CurPage.DrawObjects.OfType<ImageTemplateObject>().First().Rectangle), Photo);
                Assert.True(form.SaveFile(path));
                saved = Snapshot(form.Project.CurPage);
                Close(form);
            }
            using (var form = Open())
            {
                // Inserting an ellipse leaves unsaved changes, so dropping a leaflet file asks
                // about them first.
                Run(form, UICommand.InsertEllipse);
                // Cancelling the question about the changes keeps them.
                While(f => f.GetType().Name == "MessageBoxForm", box => box.DialogResult = DialogResult.Cancel,
                    () => Assert.Equal(DragDropEffects.Copy, Drop(form, new PointF(1000, 1000), path)));
                // After the cancel the page still holds only the ellipse, not the leaflet's
                // objects.
                Assert.Equal(DrawObject.DrawObjectKind.Ellipse, Assert.Single(form.Project.CurPage.DrawObjects).Kind);
                // With Modified cleared, the second drop opens the leaflet without a question.
                form.CommandManager.Modified = false;
                Drop(form, new PointF(1000, 1000), path);
                // The reopened page serializes to the same bytes as the saved one.
                Assert.Equal(saved, Snapshot(form.Project.CurPage));
                var bound = (ImageObject)form.Project.CurPage.DrawObjects.OfType<ImageTemplateObject>().First().BindedObject;
                Assert.Equal(File.ReadAllBytes(Photo), bound.FileData);
                // The bound photo keeps the original JPEG bytes, and its result is the 320-wide
                // photo cut to the frame's ratio, 213 pixels high.
                Assert.Equal(new Size(320, 213), bound.ResultBitmap.Size);
                Close(form);
            }
        }
    }
}
