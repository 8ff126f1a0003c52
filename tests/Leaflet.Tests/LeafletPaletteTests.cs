/*
 * Drives the main window as a user would, to check the colour palettes and the paper dialog. Each
 * test opens a MainForm on an A4 template project and runs menu commands by finding the item whose
 * tag carries the command. It clicks palette buttons through reflection and compares the page
 * before and after Undo, either as serialized bytes or as pixels drawn into a bitmap. Each test
 * closes its own form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletPaletteTests
    {
        static MainForm Open(TemplateKind kind)
        {
            // Show and DoEvents let the window create its handles and work off pending messages
            // before any command runs; RecentFiles gets a fresh temporary file path.
            var form = new MainForm(new Template(PaperKind.A4, kind).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Modified is cleared first because the tests edit the project and then close without
        /// saving.
        /// </summary>
        static void Close(MainForm form) { form.CommandManager.Modified = false; form.Close(); }

        /// <summary>
        /// Flattens a menu tree depth-first, each item before its drop-down items, so that commands
        /// nested in submenus can be found.
        /// </summary>
        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        static void Run(Form form, UICommand cmd) => Items(form.MainMenuStrip.Items).First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        /// <summary>Clicks the button that which picks in the palette of the named menu or toolbar item; gives the button's colour.</summary>
        static Color Pick(Form form, string item, Func<Button, bool> which)
        {
            // Searches every ToolStrip on the form, the menu strip among them, for the named item;
            // its drop-down must be a ColorPaletteDropDown whose first item hosts the colour
            // buttons.
            var palette = Assert.IsType<ColorPaletteDropDown>(((ToolStripDropDownItem)form.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Name == item)).DropDown);
            Button button = ((ToolStripControlHost)palette.Items[0]).Control.Controls.OfType<Button>().First(which);
            // OnClick is invoked through reflection because Button.PerformClick does nothing
            // unless the button can be selected, and the palette's buttons are not shown while its
            // drop-down is closed.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
            return button.BackColor;
        }

        /// <summary>
        /// Equal snapshots show that Undo brought back everything the serializer writes for the
        /// page.
        /// </summary>
        static byte[] Snapshot(Page page) { var stream = new MemoryStream(); ChunkSerializer.Serialize(stream, "", page); return stream.ToArray(); }

        /// <summary>The current page as the view draws it, a pixel a millimetre (A4 portrait).</summary>
        static Bitmap Draw(MainForm form)
        {
            var bmp = new Bitmap(210, 297);
            using (var g = Graphics.FromImage(bmp)) form.EditView.DrawPage(g, new Rectangle(0, 0, 210, 297));
            return bmp;
        }

        [Fact]
        public void PenColourBrushColourTileAndNoneEachChangeBothSelectedShapesInOneStepThatUndoes()
        {
            var form = Open(TemplateKind.WhiteP1);
            Page page = form.Project.CurPage;
            Run(form, UICommand.InsertRectangle);
            Run(form, UICommand.InsertRectangle);
            // Moves the second rectangle 80 mm down, so the two shapes do not lie on top of each
            // other.
            page.DrawObjects[1].Offset(0, 800);
            Run(form, UICommand.SelectAll);
            var shapes = page.DrawObjects.Cast<ShapeObject>().ToArray();
            // Each step names the palette item, picks one button by its colour, its tile image or
            // its label (なし for no fill), and checks both shapes afterwards against the picked
            // button's colour.
            foreach (var step in new (string Item, Func<Button, bool> Which, Func<ShapeObject, Color, bool> Done)[] {
                ("penColorToolStripMenuItem", b => b.BackColor == Color.FromArgb(242, 85, 65), (s, c) => s.Pen.Color == c),
                ("brushToolStripDropDownButton", b => b.BackColor == Color.FromArgb(93, 182, 231), (s, c) => s.BrushColor == c && s.BrushTile == -1),
                ("brushToolStripDropDownButton", b => b.BackgroundImage == ShapeObject.Tiles[1], (s, c) => s.BrushTile == 1),
                ("brushToolStripDropDownButton", b => b.Text == "なし", (s, c) => s.BrushColor.A == 0 && s.BrushTile == -1) })
            {
                byte[] before = Snapshot(page);
                Color color = Pick(form, step.Item, step.Which);
                Assert.All(shapes, s => Assert.True(step.Done(s, color), step.Item + " " + color));
                RectangleF rc = shapes[0].Rectangle;
                using (Bitmap bmp = Draw(form)) // Only the tile fills the shape with stripes; the other fills are plain.
                {
                    // Samples a 10 by 10 pixel block just inside the first shape. Page units
                    // divided by 10 give millimetres, which are pixels here, so a shape at X 500
                    // is sampled at columns 52 to 61.
                    var reds = Enumerable.Range((int)rc.X / 10 + 2, 10).SelectMany(x => Enumerable.Range((int)rc.Y / 10 + 2, 10).Select(y => (int)bmp.GetPixel(x, y).R)).ToList();
                    // Only for the tile must the red channel in the block vary by more than 40.
                    Assert.Equal(shapes[0].BrushTile == 1, reds.Max() - reds.Min() > 40);
                }
                Run(form, UICommand.Undo);
                // Byte equality after a single Undo shows that the pick changed both shapes in one
                // undo step.
                Assert.Equal(before, Snapshot(page));
            }
            Close(form);
        }

        [Fact]
        public void PaperDialogMakesA4Landscape2FoldAnUnfoldedB5PortraitPageAndUndoGivesTheOldPaperBack()
        {
            var form = Open(TemplateKind.WhiteL2);
            Page page = form.Project.CurPage;
            bool shownAsPage = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (_, __) =>
            {
                // The paper dialog is modal, so this timer finds it and works it while Run waits;
                // its ticks still arrive inside the dialog's message loop.
                var dialog = Application.OpenForms.OfType<PaperForm>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                var radios = dialog.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<RadioButton>()).ToList();
                // The names of the checked radio buttons are sorted before comparing, so the
                // dialog must open on A4, landscape and two-fold, matching the current page.
                shownAsPage = radios.Where(r => r.Checked).Select(r => r.Name).OrderBy(n => n).SequenceEqual(new[] { "directionLandscapeRadioButton", "foldHorizontal2RadioButton", "sizeA4RadioButton" });
                foreach (string name in new[] { "sizeB5RadioButton", "directionPortraitRadioButton" }) radios.First(r => r.Name == name).PerformClick();
                dialog.Controls.OfType<Button>().First(b => b.Name == "okButton").PerformClick();
            };
            timer.Start();
            Run(form, UICommand.Paper);
            timer.Dispose();
            Assert.True(shownAsPage);
            // B5 portrait is 182 by 257 mm, which is 1820 by 2570.
            Assert.Equal(new SizeF(1820, 2570), page.Size);
            // A portrait page is not folded, though the dialog's fold button stayed on 2.
            Assert.Equal(FoldMode.None, page.Fold);
            // The ratios must agree to two decimals; 1820 / 2570 is about 0.71, so the view's page
            // rectangle took the new shape.
            Assert.Equal(1820.0 / 2570.0, (double)form.EditView.PageRectangle.Width / form.EditView.PageRectangle.Height, 2);
            Run(form, UICommand.Undo);
            Assert.Equal(new SizeF(2970, 2100), page.Size);
            Assert.Equal(FoldMode.Horizontal2, page.Fold);
            Assert.Equal(2970.0 / 2100.0, (double)form.EditView.PageRectangle.Width / form.EditView.PageRectangle.Height, 2);
            Close(form);
        }

        [Fact]
        public void BackgroundColourFromTheFileMenuPaintsThePageAndUndoes()
        {
            var form = Open(TemplateKind.WhiteP1);
            Color color = Pick(form, "backColorToolStripMenuItem", b => b.BackColor == Color.FromArgb(68, 175, 53));
            // Pixel 105, 148 is the middle of an A4 portrait page at a pixel a millimetre, away
            // from the edges.
            using (Bitmap bmp = Draw(form)) Assert.Equal(color.ToArgb(), bmp.GetPixel(105, 148).ToArgb());
            Run(form, UICommand.Undo);
            using (Bitmap bmp = Draw(form)) Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(105, 148).ToArgb());
            Close(form);
        }
    }
}
