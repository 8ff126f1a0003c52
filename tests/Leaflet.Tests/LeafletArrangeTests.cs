/*
 * Checks the arrange commands on three shapes spread over an A4 page: stacking order, alignment,
 * locking and grouping, each with undo. Every test opens a fresh form, inserts the shapes through
 * the menu and moves two of them apart. Commands run by clicking the menu item whose tag holds the
 * command. State replays an item's update handler to read whether a command is enabled or checked.
 * Page snapshots serialized to bytes prove that undo and redo restore the page exactly.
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
    public class LeafletArrangeTests
    {
        /// <summary>A rectangle, an ellipse and a triangle (700 x 525) at x 400, 700, 900 and y 1022.5, 1222.5, 1622.5.</summary>
        static MainForm Open(out DrawObject[] shapes)
        {
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            // Each shape is inserted at the same place: 700 x 525, with its corner at (700,
            // 1222.5), centred on the 2100 x 2970 page. The offsets then move the rectangle's
            // corner to (400, 1022.5) and the triangle's to (900, 1622.5).
            foreach (UICommand cmd in new[] { UICommand.InsertRectangle, UICommand.InsertEllipse, UICommand.InsertTriangle })
                Run(form, cmd);
            shapes = form.Project.CurPage.DrawObjects.ToArray();
            shapes[0].Offset(-300, -200);
            shapes[2].Offset(200, 400);
            return form;
        }

        /// <summary>
        /// Clears Modified so closing does not stop on a question about the changes; the using
        /// block disposes the form.
        /// </summary>
        static void Close(MainForm form) { form.CommandManager.Modified = false; form.Close(); }
        /// <summary>
        /// Searches the main menu's drop-downs, plus one level of submenus beneath them, for the
        /// item tagged with cmd.
        /// </summary>
        static ToolStripItem Item(Form form, UICommand cmd) =>
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m && m.HasDropDownItems ? m.DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]))
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd);

        static void Run(Form form, UICommand cmd) => Item(form, cmd).PerformClick();

        /// <summary>The item's state as its menu shows it on opening (Enabled, or Checked); enabled again after, as on closing.</summary>
        static bool State(Form form, UICommand cmd, bool isChecked = false)
        {
            var item = (ToolStripMenuItem)Item(form, cmd);
            ((UICommandInfo<UICommand>)item.Tag).InvokeUpdate(item);
            bool state = isChecked ? item.Checked : item.Enabled;
            // Re-enabled because PerformClick does nothing on a disabled item, and later Run calls
            // click this same item.
            item.Enabled = true;
            return state;
        }

        /// <summary>
        /// The selection keeps the indices in the order given, and the order tests expect that
        /// order back after undo.
        /// </summary>
        static void Select(MainForm form, params int[] indices) { var selection = new DrawObjectSelection(); selection.AddRange(indices); form.EditView.Selection = selection; }
        static string Order(DrawObjects objects) => string.Join(" ", objects.Select(o => o.Kind));
        static void Call(Control control, string name, EventArgs e) => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        static byte[] Snapshot(Page page) { var stream = new MemoryStream(); ChunkSerializer.Serialize(stream, "", page); return stream.ToArray(); }

        /// <summary>
        /// Trace for OrderTop with [2, 0]: the triangle and rectangle both go to the top in their
        /// page order, giving Ellipse Rectangle Triangle. The selection keeps its given order at
        /// the new indices [2, 1]. OrderUnder with [1, 2] moves each shape one step down, giving
        /// Ellipse Triangle Rectangle with selection [0, 1].
        /// </summary>
        [Theory]
        [InlineData("OrderTop", new[] { 0 }, "Ellipse Triangle Rectangle", new[] { 2 })]
        [InlineData("OrderUpper", new[] { 0 }, "Ellipse Rectangle Triangle", new[] { 1 })]
        [InlineData("OrderUnder", new[] { 2 }, "Rectangle Triangle Ellipse", new[] { 1 })]
        [InlineData("OrderBottom", new[] { 2 }, "Triangle Rectangle Ellipse", new[] { 0 })]
        [InlineData("OrderTop", new[] { 2, 0 }, "Ellipse Rectangle Triangle", new[] { 2, 1 })]
        [InlineData("OrderUnder", new[] { 1, 2 }, "Ellipse Triangle Rectangle", new[] { 0, 1 })]
        public void OrderMovesTheSelectionKeepingItsOrderAndUndoRestores(string name, int[] selection, string expected, int[] moved)
        {
            var cmd = (UICommand)Enum.Parse(typeof(UICommand), name);
            using (var form = Open(out DrawObject[] shapes))
            {
                Select(form, selection);
                Run(form, cmd);
                Assert.Equal(expected, Order(form.Project.CurPage.DrawObjects));
                Assert.Equal(moved, form.EditView.Selection);
                // One shape moved one step sits in the middle and can go on; otherwise nothing is left to move that way.
                Assert.Equal(selection.Length == 1 && (cmd == UICommand.OrderUpper || cmd == UICommand.OrderUnder), State(form, cmd));
                // Undo restores both the page order and the selection in the order it was given.
                Run(form, UICommand.Undo);
                Assert.Equal("Rectangle Ellipse Triangle", Order(form.Project.CurPage.DrawObjects));
                Assert.Equal(selection, form.EditView.Selection);
                Close(form);
            }
        }

        /// <summary>
        /// With all shapes selected, alignment uses their union: x 400 to 1600 (900 + 700) and y
        /// 1022.5 to 2147.5 (1622.5 + 525), so the centre is 1000 and the middle 1585. A single
        /// selected shape aligns to the page instead: 0, 1050 and 2100 across, and 0, 1485 and 2970
        /// down.
        /// </summary>
        [Theory]
        [InlineData("LayoutLeft", 400, 0)]
        [InlineData("LayoutCenter", 1000, 1050)]
        [InlineData("LayoutRight", 1600, 2100)]
        [InlineData("LayoutTop", 1022.5f, 0)]
        [InlineData("LayoutMiddle", 1585, 1485)]
        [InlineData("LayoutBottom", 2147.5f, 2970)]
        public void LayoutAlignsToTheSelectionOrOneShapeToThePage(string name, float all, float page)
        {
            var cmd = (UICommand)Enum.Parse(typeof(UICommand), name);
            using (var form = Open(out DrawObject[] shapes))
            {
                // Picks the edge by the command's offset from LayoutLeft, so the six layout
                // commands must stay declared in this order.
                float Edge(RectangleF rc) => new[] { rc.Left, rc.X + rc.Width / 2, rc.Right, rc.Top, rc.Y + rc.Height / 2, rc.Bottom }[cmd - UICommand.LayoutLeft];
                byte[] before = Snapshot(form.Project.CurPage);
                Run(form, UICommand.SelectAll);
                Run(form, cmd);
                // All three shapes share the edge afterwards, and undo then restores the page byte
                // for byte.
                Assert.All(shapes, o => Assert.Equal(all, Edge(o.GetLocationBounds())));
                Run(form, UICommand.Undo);
                Assert.Equal(before, Snapshot(form.Project.CurPage));
                Select(form, 1);
                Run(form, cmd);
                Assert.Equal(page, Edge(shapes[1].GetLocationBounds()));
                Close(form);
            }
        }

        [Fact]
        public void LockTogglesAndALockedShapeIsNotMovedByLayout()
        {
            using (var form = Open(out DrawObject[] shapes))
            {
                // Only the triangle is locked. Its Lock item shows checked, but with all three
                // selected the item shows unchecked.
                Select(form, 2);
                Run(form, UICommand.Lock);
                Assert.True(shapes[2].Lock);
                Assert.True(State(form, UICommand.Lock, true));
                Run(form, UICommand.SelectAll);
                Assert.False(State(form, UICommand.Lock, true));
                // LayoutLeft on all three brings the ellipse to 400 and leaves the locked triangle
                // at 900.
                Run(form, UICommand.LayoutLeft);
                Assert.Equal(new[] { 400f, 400f, 900f }, shapes.Select(o => o.GetLocationBounds().X));
                Select(form, 2);
                // A second Lock on the same shape unlocks it, and undo locks it again.
                Run(form, UICommand.Lock);
                Assert.False(shapes[2].Lock);
                Run(form, UICommand.Undo);
                Assert.True(shapes[2].Lock);
                Close(form);
            }
        }

        [Fact]
        public void AGroupMovesAsOneAndUngroupsToTheMovedPlacesAndEachStepUndoesAndRedoes()
        {
            using (var form = Open(out DrawObject[] shapes))
            {
                EditView view = form.EditView;
                Page page = form.Project.CurPage;
                // places keeps the bounds before grouping. The rectangle is both leftmost and
                // topmost, so its corner is also the group's corner.
                RectangleF[] places = shapes.Select(o => o.GetLocationBounds()).ToArray();
                byte[] before = Snapshot(page);
                Run(form, UICommand.SelectAll);
                // Ungroup is disabled while no group is selected.
                Assert.False(State(form, UICommand.Ungroup));
                Run(form, UICommand.Group);
                var group = Assert.IsType<GroupObject>(Assert.Single(page.DrawObjects));
                // The group holds the same three objects in page order and becomes the selection
                // at index 0.
                Assert.Equal(shapes, group.DrawObjects);
                Assert.Equal(new[] { 0 }, view.Selection);
                // Dragged by the rectangle's corner, which only the rectangle covers.
                Rectangle rect = view.PageRectangle;
                // A point 30 page units inside the rectangle's corner, scaled into PageRectangle
                // to get view pixels; the mouse then moves 30 by 20 pixels from there.
                var from = new Point(rect.X + (int)((places[0].X + 30) * rect.Width / page.Size.Width), rect.Y + (int)((places[0].Y + 30) * rect.Height / page.Size.Height));
                Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                Call(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, from.X + 30, from.Y + 20, 0));
                Call(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, from.X + 30, from.Y + 20, 0));
                // The group's shift is read as its new corner minus the rectangle's old corner,
                // since the two coincided before the drag.
                var moved = new SizeF(group.GetLocationBounds().X - places[0].X, group.GetLocationBounds().Y - places[0].Y);
                Assert.True(moved.Width > 0 && moved.Height > 0);
                Run(form, UICommand.Ungroup);
                Assert.Equal(shapes, page.DrawObjects);
                Assert.Equal(new[] { 0, 1, 2 }, view.Selection);
                // Ungrouping must leave every shape at its old place plus that same shift.
                Assert.All(Enumerable.Range(0, 3), i => Assert.True(Math.Abs(places[i].X + moved.Width - shapes[i].GetLocationBounds().X) < 0.01
                    && Math.Abs(places[i].Y + moved.Height - shapes[i].GetLocationBounds().Y) < 0.01));
                // A right-arrow nudge adds a fourth undo step after the group, the drag and the
                // ungroup.
                Call(view, "OnKeyDown", new KeyEventArgs(Keys.Right));
                byte[] after = Snapshot(page);
                // Two undos go back past the nudge and the ungroup, leaving the group; two more
                // undo the drag and the grouping.
                Run(form, UICommand.Undo);
                Run(form, UICommand.Undo);
                Assert.IsType<GroupObject>(Assert.Single(page.DrawObjects));
                Run(form, UICommand.Undo);
                Run(form, UICommand.Undo);
                Assert.Equal(before, Snapshot(page));
                // Each step redone finds on the page the objects that the later steps hold.
                for (int i = 0; i < 4; i++)
                    Run(form, UICommand.Redo);
                // Four redos must rebuild exactly the page the nudge left.
                Assert.Equal(after, Snapshot(page));
                Close(form);
            }
        }

        [Fact]
        public void AGroupOfAShiftClickSelectionKeepsThePageOrderAndSurvivesSaveAndOpen()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".qlf");
            using (var form = Open(out DrawObject[] shapes))
            {
                // The triangle is picked before the rectangle, as shift-clicking them in that
                // order would give.
                Select(form, 2, 0);
                Run(form, UICommand.Group);
                // The group takes the rectangle's slot at index 0, and the ellipse stays after it.
                Assert.Equal("Group Ellipse", Order(form.Project.CurPage.DrawObjects));
                RectangleF bounds = form.Project.CurPage.DrawObjects[0].GetLocationBounds();
                Assert.True(form.SaveFile(path));
                Assert.True(form.OpenFile(path));
                var group = Assert.IsType<GroupObject>(form.Project.CurPage.DrawObjects[0]);
                // Inside the group the members keep their page order, not the click order. Saving
                // and opening preserve both that order and the group's bounds.
                Assert.Equal("Rectangle Triangle", Order(group.DrawObjects));
                Assert.Equal(bounds, group.GetLocationBounds());
                Close(form);
            }
            System.IO.File.Delete(path);
        }
    }
}
