/*
 * Checks saving and opening leaflet files, the recent files list and the backup offered after a
 * crash. Each test gets its own temporary folder holding the recent list file, and Dispose deletes
 * the folder with everything in it. Forms open on template projects and are closed with the
 * modified flag cleared. A timer answers message boxes while the action that opens them blocks.
 * The box's text field and the form's backup timer handler are reached through reflection.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder and recent
        /// list.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "LeafletFileTests" + Guid.NewGuid().ToString("N"));
        readonly RecentFiles recent;

        public LeafletFileTests()
        {
            Directory.CreateDirectory(folder);
            recent = new RecentFiles(Path.Combine(folder, "recent.txt"));
        }

        public void Dispose() => Directory.Delete(folder, true);

        MainForm Open(Project project)
        {
            var form = new MainForm(project, "", recent);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Close(MainForm form)
        {
            form.CommandManager.Modified = false;
            form.Close();
            form.Dispose();
        }

        /// <summary>Answers the first message box that action opens and returns its text (Mono's message box keeps it in a field).</summary>
        static string AnswerMessageBox(DialogResult answer, Action action)
        {
            // Stays null if no message box opens while action runs.
            string text = null;
            var timer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks on the UI thread, so it fires while the message box's
            // modal loop pumps messages. Every 200 ms it looks for the box, stops itself, reads
            // the box's private text field and sets DialogResult, which closes the box with the
            // given answer.
            timer.Tick += (_, __) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) { timer.Stop(); text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box); box.DialogResult = answer; }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// Searches the main menu's items and one level of submenus below them, which holds the
        /// recent file entries; an item nested deeper is not found, and First throws if no item
        /// runs cmd.
        /// </summary>
        static ToolStripItem Item(Form form, UICommand cmd) =>
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m && m.HasDropDownItems ? m.DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]))
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd);

        [Fact]
        public void TheTitleMarksTheFirstChangeAfterOpeningOrSavingAndAfterUndoAndRedo()
        {
            string path = Path.Combine(folder, "first.qlf");
            using (var form = Open(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject()))
            {
                Assert.True(form.SaveFile(path));
                Assert.True(form.OpenFile(path));
                Assert.StartsWith("first.qlf - ", form.Text);
                Item(form, UICommand.InsertTriangle).PerformClick();
                // The first change after opening puts a star after the file name in the title.
                Assert.StartsWith("first.qlf * - ", form.Text);
                Assert.True(form.SaveFile(path));
                // After saving, the undo leaves the project unlike the saved file, so it counts as
                // modified again and the title shows the star; the redo after the next save does
                // the same.
                Item(form, UICommand.Undo).PerformClick();
                Assert.True(form.CommandManager.Modified);
                Assert.StartsWith("first.qlf * - ", form.Text);
                Assert.True(form.SaveFile(path));
                Item(form, UICommand.Redo).PerformClick();
                Assert.StartsWith("first.qlf * - ", form.Text);
                Close(form);
            }
        }

        [Fact]
        public void SavedLeafletOpensAgainTheSameAndBecomesTheLastRecentFile()
        {
            // Sets a back colour, an extra unfolded page and a locked image template object, so
            // reading the file back checks page, fold, object and lock data.
            var project = new Template(PaperKind.B4, TemplateKind.NaviL2InsideA).CreateProject();
            project.CurPage.BackColor = Color.FromArgb(1, 2, 3);
            project.Pages.Add(new Page { Size = new SizeF(2100, 2970), Fold = FoldMode.None });
            project.Pages[1].DrawObjects.Add(new ImageTemplateObject { Rectangle = new RectangleF(10, 20, 30, 40), Lock = true });
            string path = Path.Combine(folder, "a.qlf");
            using (var form = Open(project))
            {
                form.CommandManager.Modified = true;
                // Raising DataChanged updates the title so that it shows the star, which saving
                // must remove.
                form.Project.InvokeDataChanged(new DataChangedEventArgs(DataChangedFlag.DrawObjects));
                Assert.Contains("*", form.Text);
                Assert.True(form.SaveFile(path));
                Assert.DoesNotContain("*", form.Text);
                Assert.StartsWith("a.qlf", form.Text);
                Close(form);
            }
            // A saved file becomes the first entry in the recent list.
            Assert.Equal(path, recent.Files[0]);

            using (var form = Open(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject()))
            {
                // Opens the saved file from the first recent entry in a form that started on
                // another project.
                Item(form, UICommand.Recent1).PerformClick();
                Project read = form.Project;
                Assert.Equal(2, read.Pages.Count);
                Assert.Equal(PaperKind.B4, read.CurPage.PaperKind);
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), read.CurPage.BackColor.ToArgb());
                Assert.Equal(TemplateNaviStep.Image, read.TemplateNaviStep);
                Assert.Equal(FoldMode.None, read.Pages[1].Fold);
                var obj = Assert.IsType<ImageTemplateObject>(Assert.Single(read.Pages[1].DrawObjects));
                Assert.Equal(new RectangleF(10, 20, 30, 40), obj.Rectangle);
                Assert.True(obj.Lock);
                Close(form);
            }

            // A thumbnail made from the saved file must show its back colour at pixel (32, 20).
            using (Image thumb = new LeafletFileThumbnailer().CreateThumbnail(path, new Size(64, 64), true))
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), ((Bitmap)thumb).GetPixel(32, 20).ToArgb());
        }

        [Fact]
        public void OpeningAFileThatIsNotALeafletSaysSoAndKeepsTheLeaflet()
        {
            string path = Path.Combine(folder, "b.qlf");
            File.WriteAllText(path, "not a leaflet at all, not a leaflet at all, not a leaflet at all.");
            using (var form = Open(new Template(PaperKind.A4, TemplateKind.WhiteL2).CreateProject()))
            {
                Project before = form.Project;
                bool opened = true;
                // OpenFile shows a message box, answered OK, and returns false; the form must keep
                // the same project instance.
                string text = AnswerMessageBox(DialogResult.OK, () => opened = form.OpenFile(path));
                Assert.False(opened);
                Assert.Contains("この形式", text);
                Assert.Same(before, form.Project);
                Close(form);
            }
        }

        [Fact]
        public void ARecentFileThatIsGoneIsReportedAndDropped()
        {
            string gone = Path.Combine(folder, "gone.qlf");
            // Puts a path that does not exist at the top of the recent list.
            recent.Add(gone);
            using (var form = Open(new Template(PaperKind.A4, TemplateKind.WhiteL2).CreateProject()))
            {
                string text = AnswerMessageBox(DialogResult.OK, () => Item(form, UICommand.Recent1).PerformClick());
                Assert.Contains("見つかりません", text);
                Assert.Empty(recent.Files);
                // A new list read from the same file is empty too, so the removal was also written
                // to the file.
                Assert.Empty(new RecentFiles(Path.Combine(folder, "recent.txt")).Files);
                Close(form);
            }
        }

        [Fact]
        public void ABackupOfAModifiedLeafletIsOfferedAtTheNextStartAfterACrash()
        {
            using (var form = Open(new Template(PaperKind.A4, TemplateKind.WhiteL3).CreateProject()))
            {
                form.CommandManager.Modified = true;
                // Calls the backup timer's handler directly, with a null sender; a modified
                // project is written to Leaflet_ followed by this process's id and .tmp in the
                // temporary folder.
                typeof(MainForm).GetMethod("OnBackupTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                string backup = Path.Combine(Path.GetTempPath(), "Leaflet_" + Process.GetCurrentProcess().Id + ".tmp");
                Assert.True(File.Exists(backup));
                // A run that died leaves its file under its own process id.
                var dead = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
                dead.WaitForExit();
                string left = Path.Combine(Path.GetTempPath(), "Leaflet_" + dead.Id + ".tmp");
                File.Copy(backup, left, true);
                Close(form);
                // Closing normally removes the form's own backup but not the copy left under the
                // dead process's id.
                Assert.False(File.Exists(backup));

                Project restored = null;
                // RestoreBackup asks about the leftover file, answered Yes, and returns the
                // project read from it, with the WhiteL3 template's three-part horizontal fold;
                // the file is then deleted.
                string text = AnswerMessageBox(DialogResult.Yes, () => restored = Program.RestoreBackup());
                Assert.Contains("復元", text);
                Assert.Equal(FoldMode.Horizontal3, restored.CurPage.Fold);
                Assert.False(File.Exists(left));
            }
        }
    }
}
