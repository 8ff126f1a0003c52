/*
 * Drives the leaflet editor's main form end to end, checking the page's draw objects, the
 * selection and the undo history. Each test opens a form on a new A4 project and clicks menu and
 * tool strip items, found by the command their tag carries. Mouse and key input goes to the edit
 * view by calling its protected handlers through reflection. Page and object states are compared
 * as chunk-serialized bytes, so undo and redo must restore them exactly. Device and Scale map page
 * units to view pixels, so position checks allow one pixel of slack.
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
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletEditTests
    {
        /// <summary>
        /// Opens a blank A4 project with an empty file path and a recent files list kept in a fresh
        /// temporary file, then pumps pending messages once so work queued by Show has run before
        /// the test acts.
        /// </summary>
        static MainForm Open()
        {
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Close(MainForm form)
        {
            // Clears the modified flag before closing, since the edited project is never saved.
            form.CommandManager.Modified = false;
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Flattens a tool strip depth first, each item followed by everything under it, so a
        /// command nested at any depth in a drop-down is still found by Run.
        /// </summary>
        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        /// <summary>Clicks the first item of the menus and tool strips that runs cmd.</summary>
        static void Run(Form form, UICommand cmd) =>
            form.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items))
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        /// <summary>The device point of a page point, as the view shows the page.</summary>
        static Point Device(EditView view, PointF pt)
        {
            // PageRectangle is where the view shows the page in device pixels; the page size is in
            // page units.
            Rectangle rect = view.PageRectangle;
            SizeF size = view.MainForm.Project.CurPage.Size;
            // Scales each coordinate from page units to pixels and rounds to the nearest pixel:
            // with the page shown at X 10 and 420 pixels wide on a 2100-unit page, page x 1050
            // gives 10 + 1050 * 420 / 2100 = 220.
            return new Point((int)Math.Round(rect.X + pt.X * rect.Width / size.Width), (int)Math.Round(rect.Y + pt.Y * rect.Height / size.Height));
        }

        /// <summary>Page units that one pixel of the view stands for.</summary>
        static float Scale(EditView view) => view.MainForm.Project.CurPage.Size.Width / view.PageRectangle.Width;

        /// <summary>
        /// Allows one pixel's worth of page units either side, because mouse positions are whole
        /// pixels: at 2100 units over 420 pixels an expected 100 accepts 95 to 105.
        /// </summary>
        static void Near(float expected, float actual, EditView view) => Assert.InRange(actual, expected - Scale(view), expected + Scale(view));

        /// <summary>
        /// Calls Control's protected handler of that name directly, so the view handles the
        /// left-button event before this returns; the event has one click and no wheel delta.
        /// </summary>
        static void Mouse(EditView view, string name, Point pt) =>
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0) });

        /// <summary>
        /// The view sees a press, moves to the midpoint and to the end, then a release; with from
        /// equal to to this is a plain click, which the other tests use to select.
        /// </summary>
        static void Drag(EditView view, Point from, Point to)
        {
            Mouse(view, "OnMouseDown", from);
            Mouse(view, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(view, "OnMouseMove", to);
            Mouse(view, "OnMouseUp", to);
        }

        /// <summary>
        /// Serializes the whole page to bytes, so two states compare equal only if every serialized
        /// field matches.
        /// </summary>
        static byte[] Snapshot(Page page)
        {
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, "", page);
            return stream.ToArray();
        }

        [Fact]
        public void EachShapeIsInsertedDrawnMovedResizedRotatedAndDeletedAndEveryStepUndoesAndRedoes()
        {
            using (var form = Open())
            {
                EditView view = form.EditView;
                Page page = form.Project.CurPage;
                // Walks the enum from InsertLine to InsertCloudBalloon, so every insert command
                // for a shape must lie between these two. Each pass ends with the last redo of the
                // delete, leaving the page empty, which Assert.Single needs on the next pass.
                for (var cmd = UICommand.InsertLine; cmd <= UICommand.InsertCloudBalloon; cmd++)
                {
                    // states[0] is the empty page before the insert; every later step appends the
                    // page after it.
                    var states = new System.Collections.Generic.List<byte[]> { Snapshot(page) };
                    Run(form, cmd);
                    DrawObject obj = Assert.Single(page.DrawObjects);
                    // Substring(6) drops "Insert", so InsertEllipse must give an object of kind
                    // Ellipse.
                    Assert.Equal(cmd.ToString().Substring(6), obj.Kind.ToString());
                    Assert.Equal(new[] { 0 }, view.Selection);
                    states.Add(Snapshot(page));

                    RectangleF before = obj.GetLocationBounds();
                    var center = new PointF(before.X + before.Width / 2, before.Y + before.Height / 2);
                    using (var bmp = new Bitmap(420, 594))
                    using (var g = Graphics.FromImage(bmp))
                    {
                        // The 420 by 594 bitmap is a fifth of the page's units in each direction,
                        // which is why the bounds below are divided by 5.
                        view.DrawPage(g, new Rectangle(0, 0, 420, 594));
                        // The object's bounds in bitmap pixels, widened by 2 pixels on each side:
                        // bounds at X 500 and 300 wide give column 98 and 64 columns.
                        Rectangle bounds = Rectangle.Round(new RectangleF(before.X / 5 - 2, before.Y / 5 - 2, before.Width / 5 + 4, before.Height / 5 + 4));
                        // Some pixel in that box must be dark (red below 128), proving the shape
                        // was drawn where its bounds say.
                        Assert.Contains(Enumerable.Range(bounds.Left, bounds.Width), x => Enumerable.Range(bounds.Top, bounds.Height).Any(y => bmp.GetPixel(x, y).R < 128));
                    }

                    // Grabs the shape at its center; a drag of 20 by 10 pixels must move its
                    // location by 20 and 10 pixels' worth of page units.
                    Point from = Device(view, center);
                    Drag(view, from, new Point(from.X + 20, from.Y + 10));
                    Near(before.X + 20 * Scale(view), obj.GetLocationBounds().X, view);
                    Near(before.Y + 10 * Scale(view), obj.GetLocationBounds().Y, view);
                    states.Add(Snapshot(page));

                    var line = obj as LineObject;
                    if (line != null)
                    {
                        // A line is resized by its end point: dragging it 200 units right and 300
                        // down must add 300 to the height of its bounds.
                        Drag(view, Device(view, line.EndPoint), Device(view, new PointF(line.EndPoint.X + 200, line.EndPoint.Y + 300)));
                        Near(before.Height + 300, line.GetLocationBounds().Height, view);
                    }
                    else
                    {
                        var shape = (RectangularObject)obj;
                        RectangleF rc = shape.Rectangle;
                        // Other shapes are resized by their bottom-right corner, which must add
                        // 200 to the width and 100 to the height.
                        Drag(view, Device(view, new PointF(rc.Right, rc.Bottom)), Device(view, new PointF(rc.Right + 200, rc.Bottom + 100)));
                        Near(rc.Width + 200, shape.Rectangle.Width, view);
                        Near(rc.Height + 100, shape.Rectangle.Height, view);
                        states.Add(Snapshot(page));

                        rc = shape.Rectangle;
                        Point top = Device(view, new PointF(rc.X + rc.Width / 2, rc.Y));
                        // Presses 20 pixels above the middle of the top edge and drags far to the
                        // right, level with the center; the shape must end turned about a quarter
                        // turn, between 85 and 95 degrees.
                        Drag(view, new Point(top.X, top.Y - 20), Device(view, new PointF(rc.Right + 1000, rc.Y + rc.Height / 2)));
                        Assert.InRange(shape.Angle, 85, 95);
                    }
                    // The state after the resize for a line and after the rotation for other
                    // shapes, so lines record one step fewer.
                    states.Add(Snapshot(page));

                    // The object is still selected after the drags, so Delete removes it.
                    Run(form, UICommand.Delete);
                    Assert.Empty(page.DrawObjects);
                    states.Add(Snapshot(page));

                    // Each undo must restore the state before the matching step, then each redo
                    // the state after it: a shape's six states take five undos, checking 4 down to
                    // 0, and five redos, checking 1 up to 5.
                    for (int i = states.Count - 2; i >= 0; i--)
                    {
                        Run(form, UICommand.Undo);
                        Assert.Equal(states[i], Snapshot(page));
                    }
                    for (int i = 1; i < states.Count; i++)
                    {
                        Run(form, UICommand.Redo);
                        Assert.Equal(states[i], Snapshot(page));
                    }
                }
                Close(form);
            }
        }

        [Fact]
        public void SelectAllThenDeleteEmptiesThePageAndUndoBringsAllBackSelected()
        {
            using (var form = Open())
            {
                Page page = form.Project.CurPage;
                Run(form, UICommand.InsertEllipse);
                Run(form, UICommand.InsertLine);
                Run(form, UICommand.InsertTriangle);
                Run(form, UICommand.SelectAll);
                Run(form, UICommand.Delete);
                Assert.Empty(page.DrawObjects);
                // One undo reverses the delete of all three: they return in insertion order and
                // all three are selected again, in any order.
                Run(form, UICommand.Undo);
                Assert.Equal("Ellipse Line Triangle", string.Join(" ", page.DrawObjects.Select(o => o.Kind)));
                Assert.Equal(new[] { 0, 1, 2 }, form.EditView.Selection.OrderBy(i => i));

                // A new step after an undo drops what could be redone.
                Run(form, UICommand.Delete);
                Run(form, UICommand.Undo);
                Run(form, UICommand.InsertArrow);
                Assert.False(form.CommandManager.CanRedo);
                Close(form);
            }
        }

        [Fact]
        public void ClicksAndTheRubberBandSelectAndALockedShapeStaysPut()
        {
            using (var form = Open())
            {
                EditView view = form.EditView;
                Page page = form.Project.CurPage;
                Run(form, UICommand.InsertRectangle);
                Run(form, UICommand.InsertEllipse);
                var rect = (ShapeObject)page.DrawObjects[0];
                var ellipse = (ShapeObject)page.DrawObjects[1];
                // Moves the ellipse 800 units down, so its center lies away from the rectangle's.
                ellipse.Offset(0, 800);
                rect.Lock = true;
                PointF rectCenter = new PointF(rect.Rectangle.X + rect.Rectangle.Width / 2, rect.Rectangle.Y + rect.Rectangle.Height / 2);
                PointF ellipseCenter = new PointF(ellipse.Rectangle.X + ellipse.Rectangle.Width / 2, ellipse.Rectangle.Y + ellipse.Rectangle.Height / 2);

                // The rubber band selects only the rectangle, even though it is locked; the
                // lowered ellipse is left out.
                Drag(view, Device(view, new PointF(10, 10)), Device(view, new PointF(2090, 1900)));
                Assert.Equal(new[] { 0 }, view.Selection);
                // A click on the ellipse's center replaces the selection with the ellipse alone.
                Drag(view, Device(view, ellipseCenter), Device(view, ellipseCenter));
                Assert.Equal(new[] { 1 }, view.Selection);

                RectangleF locked = rect.Rectangle;
                // Neither a drag nor the Right key may move the locked rectangle.
                Drag(view, Device(view, rectCenter), Device(view, new PointF(rectCenter.X + 300, rectCenter.Y)));
                Assert.Equal(locked, rect.Rectangle);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(Keys.Right) });
                Assert.Equal(locked, rect.Rectangle);

                Drag(view, Device(view, ellipseCenter), Device(view, ellipseCenter));
                // With the ellipse selected, Down must move it 10 page units down, checked within
                // one pixel.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });
                Near(ellipseCenter.Y + 10, ellipse.Rectangle.Y + ellipse.Rectangle.Height / 2, view);
                Close(form);
            }
        }

        /// <summary>
        /// Serializes a single object, so the two shapes can be compared one by one.
        /// </summary>
        static byte[] Chunks(DrawObject obj)
        {
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, "", obj);
            return stream.ToArray();
        }

        [Fact]
        public void EachPenSettingAppliesToTheSelectedShapesAndUndoes()
        {
            using (var form = Open())
            {
                Run(form, UICommand.InsertLine);
                Run(form, UICommand.InsertRectangle);
                var line = (LineObject)form.Project.CurPage.DrawObjects[0];
                var rect = (ShapeObject)form.Project.CurPage.DrawObjects[1];
                Run(form, UICommand.SelectAll);
                // Pairs each pen command with the check it must make true: a dash style, a width,
                // a start anchor and an end anchor.
                foreach (var (cmd, check) in new (UICommand, Func<PenInfo, bool>)[] {
                    (UICommand.PenDashDash2, p => p.Dash == PenDash.Dash2), (UICommand.PenWidth15, p => p.Width == 15),
                    (UICommand.PenStartAnchorCircle, p => p.StartAnchor == PenAnchor.Circle), (UICommand.PenEndAnchorInsetArrow, p => p.EndAnchor == PenAnchor.InsetArrow) })
                {
                    byte[] lineBefore = Chunks(line), rectBefore = Chunks(rect);
                    Run(form, cmd);
                    Assert.True(check(line.Pen));
                    // Line ends belong to lines; the rectangle takes the dash and the width.
                    Assert.Equal(cmd < UICommand.PenStartAnchorDropDown, check(rect.Pen));
                    // One undo must restore both shapes byte for byte, so each pen command is a
                    // single undo step over the whole selection.
                    Run(form, UICommand.Undo);
                    Assert.Equal(lineBefore, Chunks(line));
                    Assert.Equal(rectBefore, Chunks(rect));
                }
                Close(form);
            }
        }

        [Fact]
        public void CopyAndPasteGiveAnEqualShapeBesideTheFirstAlsoFromTheClipboardText()
        {
            using (var form = Open())
            {
                Page page = form.Project.CurPage;
                Run(form, UICommand.InsertEllipseBalloon);
                var first = (ShapeObject)page.DrawObjects[0];
                Run(form, UICommand.Copy);
                Run(form, UICommand.Paste);
                // The paste is appended at index 1 and becomes the only selected object.
                var copy = Assert.IsType<ShapeObject>(page.DrawObjects[1]);
                Assert.Equal(new[] { 1 }, form.EditView.Selection);
                Assert.True(copy.Rectangle.X > first.Rectangle.X && copy.Rectangle.Y > first.Rectangle.Y);
                // Moves the copy back onto the original, so its bytes must match: the paste may
                // differ only in position.
                copy.Offset(first.Rectangle.X - copy.Rectangle.X, first.Rectangle.Y - copy.Rectangle.Y);
                Assert.Equal(Chunks(first), Chunks(copy));

                // Keeps the clipboard text written by Copy to paste later as plain text.
                string text = Clipboard.GetText();
                // Cut removes the selected copy and leaves the original.
                Run(form, UICommand.Cut);
                Assert.Single(page.DrawObjects);
                // Another running copy of the program finds only the text form under Mono.
                Clipboard.SetText(text);
                Run(form, UICommand.Paste);
                Assert.Equal(DrawObject.DrawObjectKind.EllipseBalloon, page.DrawObjects[1].Kind);
                Close(form);
            }
        }
    }
}
