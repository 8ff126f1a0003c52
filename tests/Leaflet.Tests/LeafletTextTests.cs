/*
 * Checks text boxes through the main window: typing in the in-place editor, every text style
 * command and its undo, and toggle check marks over a mixed selection. It also covers the font
 * face and size lists with their preview, keys typed through the X server, ruby over selected
 * characters, and text inside a balloon. State is compared as the serialized bytes of a
 * TextObject. Commands are run by clicking the menu, toolbar or context menu item whose tag
 * carries them.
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
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Texts;
using TelbeRo.Cube.Leaflet.Draws.Texts.Data;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletTextTests
    {
        static MainForm Open()
        {
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            form.Show();
            Application.DoEvents();
            return form;
        }

        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        /// <summary>
        /// Looks in the form's tool strips (the menu strip included), then the default context
        /// menu, then the drop-downs of toolbar drop-down buttons, and takes the first item tagged
        /// with the command; First throws if there is none.
        /// </summary>
        static ToolStripItem Item(MainForm form, UICommand cmd) =>
            form.Controls.OfType<ToolStrip>().SelectMany(s => Items(s.Items)).Concat(Items(form.DefaultContextMenuStrip.Items))
                .Concat(form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownButton>()).SelectMany(b => Items(b.DropDown.Items)))
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd);

        static void Run(MainForm form, UICommand cmd) => Item(form, cmd).PerformClick();

        /// <summary>Whether the item shows a check, as its update on opening or idle sets it.</summary>
        static bool Checked(MainForm form, UICommand cmd)
        {
            ToolStripItem item = Item(form, cmd);
            ((UICommandInfo<UICommand>)item.Tag).InvokeUpdate(item);
            // A toolbar button or a menu item is expected; any other kind of item makes the cast
            // throw.
            return item is ToolStripButton button ? button.Checked : ((ToolStripMenuItem)item).Checked;
        }

        /// <summary>
        /// Calls a non-public instance method by name on the control's runtime type, raising events
        /// as user input would without a real mouse or keyboard.
        /// </summary>
        static void Call(Control control, string name, EventArgs e) =>
            control.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        static byte[] Chunks(TextObject text)
        {
            var stream = new MemoryStream();
            ChunkSerializer.Serialize(stream, "", text);
            return stream.ToArray();
        }

        /// <summary>Inserts a text box and types two lines into its in-place editor, as a user would.</summary>
        static TextObject TypeText(MainForm form, string text)
        {
            Run(form, UICommand.InsertText);
            TextBox box = form.EditView.EditBox;
            Assert.NotNull(box);
            box.Text = text;
            // EndEdit commits the typed text, and the new box is taken to be the last object on
            // the page.
            form.EditView.EndEdit();
            return (TextObject)form.Project.CurPage.DrawObjects.Last();
        }

        [Fact]
        public void TypedTextTakesEveryTextCommandAndEachUndoes()
        {
            using (var form = Open())
            {
                TextObject text = TypeText(form, "春の\r\nおまつり");
                // The editor's \r\n line break is stored as \n.
                Assert.Equal("春の\nおまつり", text.Text);
                                Run(form, UICommand.Undo);
                // Undo takes back only the typing and leaves the inserted box with empty text;
                // Redo brings the text back.
                Assert.Equal("", text.Text);
                Run(form, UICommand.Redo);

                foreach (UICommand cmd in Enum.GetValues(typeof(UICommand)).Cast<UICommand>()
                    .Where(c => c >= UICommand.TextBold && c <= UICommand.TextDefault && c != UICommand.TextRuby))
                {
                    byte[] before = Chunks(text);
                    Run(form, cmd);
                    // The settings that a new text box already has change nothing.
                    if (!new[] { UICommand.TextDefault, UICommand.TextHorizontal, UICommand.TextCharSpace100, UICommand.TextEdgeWidthThin, UICommand.TextLineSpace050 }.Contains(cmd)
                        && !cmd.ToString().EndsWith("Near") && !cmd.ToString().EndsWith("None"))
                        Assert.NotEqual(before, Chunks(text));
                    // Every command, including those that need not change anything, must undo to
                    // exactly the bytes it started from.
                    Run(form, UICommand.Undo);
                    Assert.Equal(before, Chunks(text));
                }
                Run(form, UICommand.TextVertical);
                Run(form, UICommand.TextBold);
                Assert.True(text.Vertical && text.Bold);

                using (var bmp = new Bitmap(420, 594))
                using (var g = Graphics.FromImage(bmp))
                {
                    form.EditView.DrawPage(g, new Rectangle(0, 0, 420, 594));
                    // The bitmap is twice A4 in millimetres, so page units divided by 5 give
                    // pixels; a box at X 1000 starts at column 200.
                    Rectangle box = Rectangle.Round(new RectangleF(text.Rectangle.X / 5, text.Rectangle.Y / 5, text.Rectangle.Width / 5, text.Rectangle.Height / 5));
                    // A pixel inside the box with red below 128 shows that the vertical bold text
                    // was drawn.
                    Assert.Contains(Enumerable.Range(box.Left, box.Width), x => Enumerable.Range(box.Top, box.Height).Any(y => bmp.GetPixel(x, y).R < 128));
                }
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void AToggleIsCheckedOnlyWhileEverySelectedTextHasTheStyle()
        {
            using (var form = Open())
            {
                TextObject first = TypeText(form, "あ"), second = TypeText(form, "い");
                // The selection is given by index: first only the first text, then both.
                form.EditView.Selection = new DrawObjectSelection { 0 };
                Run(form, UICommand.TextBold);
                form.EditView.Selection = new DrawObjectSelection { 0, 1 };
                // With only one of the two texts bold, the toggle shows no check.
                Assert.False(Checked(form, UICommand.TextBold));
                // On a mixed selection the toggle sets the style on every text, and a second run
                // clears it from every text.
                Run(form, UICommand.TextBold);
                Assert.True(first.Bold && second.Bold);
                Assert.True(Checked(form, UICommand.TextBold));
                Run(form, UICommand.TextBold);
                Assert.False(first.Bold || second.Bold);
                Assert.False(Checked(form, UICommand.TextBold));
                Assert.False(Checked(form, UICommand.TextItalic));
                // Of a pair, the style that the texts have is checked, not the other.
                Run(form, UICommand.TextHLong);
                Assert.True(Checked(form, UICommand.TextHLong));
                Assert.False(Checked(form, UICommand.TextVLong));
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        [Fact]
        public void AFaceAndASizePickedFromTheListsStayOnTheTextAndUndoInOneStep()
        {
            using (var form = Open())
            {
                TextObject text = TypeText(form, "あ");
                string face = text.FontFace;
                // The size is boxed as object so that the tuple array has a single element type;
                // IndexOf then matches a boxed float item by value.
                foreach (var (name, value) in new[] { ("fontSizeComboBox", (object)72f), ("fontFaceComboBox", "IPAMincho") })
                {
                    var combo = (ComboBoxEx)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // The list opens, the mouse rests on the item (its preview), and the item is clicked.
                    Call(combo, "OnDropDown", EventArgs.Empty);
                    int index = combo.Items.IndexOf(value);
                    using (var bmp = new Bitmap(100, 20))
                    using (var g = Graphics.FromImage(bmp))
                        Call(combo, "OnDrawItem", new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, 100, 20), index, DrawItemState.Selected));
                    // During the preview the text already has size 72, and when the face list is
                    // previewed it has the new face as well.
                    Assert.True(text.FontSize == 72f && (name == "fontSizeComboBox" || text.FontFace == "IPAMincho"));
                    combo.SelectedIndex = index;
                    Call(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
                    Call(combo, "OnDropDownClosed", EventArgs.Empty);
                }
                Assert.Equal(72f, text.FontSize);
                Assert.Equal("IPAMincho", text.FontFace);
                // One Undo takes back the face but keeps 72, so each pick, preview included, is a
                // single undo step.
                Run(form, UICommand.Undo);
                Assert.Equal(face, text.FontFace);
                Assert.Equal(72f, text.FontSize);
                Run(form, UICommand.Undo);
                Assert.Equal(TextObject.DefaultFontSize, text.FontSize);
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        static void Xdotool(string args) =>
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();

        [Fact]
        public void WhileATextIsEditedItsEditKeysEditTheTextAndNotThePage()
        {
            // The form is not shown here; Application.Run shows it, and its timer carries out the
            // steps.
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            TextBox box = null;
            string deleted = null, replaced = null;
            int count = 0;
            Exception error = null;
            // Keys typed through the X server (the window focused, the pointer over the box) reach the box through the program's
            // own message loop, one step a tick.
            var steps = new Queue<Action>(new Action[]
            {
                () =>
                {
                    // The first step opens an editor, puts the pointer over its middle and focuses
                    // the window, so the later keystrokes reach the box.
                    Run(form, UICommand.InsertText);
                    box = form.EditView.EditBox;
                    Point p = box.PointToScreen(new Point(box.Width / 2, box.Height / 2));
                    Xdotool($"mousemove {p.X} {p.Y}");
                    Xdotool($"windowfocus --sync {form.Handle}");
                },
                () => Xdotool("type abcdef"),
                () => Xdotool("key Left Left Delete"),
                () => { deleted = box.Text; count = form.Project.CurPage.DrawObjects.Count; Xdotool("key ctrl+a"); },
                () => Xdotool("type xyz"),
                () => Xdotool("key space"),
                () => Xdotool("type word"),
                () => Xdotool("key shift+Left shift+Left shift+Left shift+Left ctrl+c End space ctrl+v"),
                () => { replaced = box.Text; form.EditView.EndEdit(); },
            });
            var timer = new Timer { Interval = 300 };
            timer.Tick += (_, __) =>
            {
                // One step runs per tick. An exception is kept and the remaining steps are
                // dropped, so the window still closes and the test fails on the error rather than
                // hanging.
                try { steps.Dequeue()(); } catch (Exception ex) { error = ex; steps.Clear(); }
                if (steps.Count == 0) { timer.Stop(); form.CommandManager.Modified = false; form.Close(); }
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();
            Assert.Null(error);
            // From abcdef, two Left presses and a Delete remove e, giving abcdf; the page keeps
            // its one object, so Delete acted only in the box.
            Assert.Equal("abcdf", deleted);
            Assert.Equal(1, count);
            // ctrl+a then xyz, space and word give "xyz word"; four shift+Left presses select
            // word, ctrl+c copies it, and End, a space and ctrl+v append it again.
            Assert.Equal("xyz word word", replaced);
            Assert.Equal("xyz word word", ((TextObject)form.Project.CurPage.DrawObjects.Single()).Text);
        }

        [Fact]
        public void RubyGoesOverTheCharactersSelectedInTheEditorAndSurvivesSavingAndOpening()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".qlf");
            using (var form = Open())
            {
                TextObject text = TypeText(form, "春の\r\nお祭り");
                Run(form, UICommand.Edit);
                // In the stored text the line break is a single \n, so the ruby found there starts
                // at 4, not 5, as the Substring check shows.
                form.EditView.EditBox.Select(5, 2);   // 祭り: the edit box counts \r\n as two characters
                var timer = new Timer { Interval = 200 };
                timer.Tick += (_, __) =>
                {
                    var dialog = Application.OpenForms.OfType<RubyForm>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    // The ruby dialog holds one text box, which receives the reading; setting
                    // DialogResult closes the dialog as OK.
                    dialog.Controls.OfType<TextBox>().Single().Text = "まつ";
                    dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Run(form, UICommand.TextRuby);
                timer.Dispose();
                TextRuby ruby = Assert.Single(text.Rubies);
                Assert.Equal("祭り", text.Text.Substring(ruby.Start, ruby.Length));
                Assert.Equal("まつ", ruby.Ruby.Text);
                // The editor stays open after the ruby is set.
                Assert.NotNull(form.EditView.EditBox);
                form.EditView.EndEdit();

                Assert.True(form.SaveFile(path));
                Assert.True(form.OpenFile(path));
                var read = (TextObject)form.Project.CurPage.DrawObjects.Single();
                // The reopened text must serialize to the same bytes as the one saved, ruby
                // included.
                Assert.Equal(Chunks(text), Chunks(read));
                form.Close();
            }
            File.Delete(path);
        }

        [Fact]
        public void AFontSizeThatIsNotANumberIsRefusedAndANumberIsTaken()
        {
            using (var form = Open())
            {
                TextObject text = TypeText(form, "あ");
                var size = (ComboBoxEx)typeof(MainForm).GetField("fontSizeComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // OnKeyDown is taken from ComboBox, but invoking it through reflection still
                // dispatches to any override in ComboBoxEx.
                MethodInfo keyDown = typeof(ComboBox).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                size.Text = "大きく";
                keyDown.Invoke(size, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(TextObject.DefaultFontSize, text.FontSize);
                // The refused entry is replaced in the box by the size the text still has.
                Assert.Equal(TextObject.DefaultFontSize.ToString(), size.Text);
                size.Text = "30";
                keyDown.Invoke(size, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(30, text.FontSize);
                // Undo restores the default, so taking the typed size was one undo step.
                Run(form, UICommand.Undo);
                Assert.Equal(TextObject.DefaultFontSize, text.FontSize);
                form.CommandManager.Modified = false;
                form.Close();
            }
        }
    
        [Fact]
        public void ABalloonHoldsTextThatIsEditedInPlaceAndStyledWithIt()
        {
            using (var form = Open())
            {
                Run(form, UICommand.InsertCloudBalloon);
                // Single shows that the balloon's text is not a separate object on the page; it is
                // reached through the shape.
                var balloon = (ShapeObject)form.Project.CurPage.DrawObjects.Single();
                TextObject text = balloon.GetTextObject();
                Run(form, UICommand.Edit);
                form.EditView.EditBox.Text = "ひみつ";
                form.EditView.EndEdit();
                Run(form, UICommand.TextBold);
                Assert.True(text.Bold);
                Assert.Equal("ひみつ", text.Text);
                Assert.True(balloon.Rectangle.Contains(text.Rectangle));
                Run(form, UICommand.Undo);
                // The two Undos take back the bold and then the edited text.
                Run(form, UICommand.Undo);
                Assert.Equal("", balloon.GetTextObject().Text);
                form.CommandManager.Modified = false;
                form.Close();
            }
        }
    }
}
