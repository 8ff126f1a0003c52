/*
 * Checks the application shell: command-line parsing, starting through Program.Main with a leaflet
 * path, drawing the template page, zoom, the pocket bar, the about and template dialogs, and the
 * agent that takes commands from a script file. Modal dialogs and running message loops are driven
 * by WinForms timers, whose ticks still arrive inside those loops. A test can therefore inspect or
 * close a window while the call that opened it is still waiting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Agents;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletShellTests
    {
        static MainForm Open(TemplateKind kind)
        {
            // RecentFiles is built here without a path argument.
            var form = new MainForm(new Template(PaperKind.A4, kind).CreateProject(), "", new RecentFiles());
            form.Show();
            Application.DoEvents();
            return form;
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d && d.HasDropDownItems ? Items(d.DropDownItems) : new ToolStripItem[0]));

        static ToolStripItem Item(Form form, UICommand cmd) =>
            Items(form.MainMenuStrip.Items).First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd);

        /// <summary>Runs check on the first idle timer tick inside a modal loop opened by action.</summary>
        static void WhileModal<T>(Action<T> check, Action action) where T : Form
        {
            // The timer is started before action runs, because action does not return while the
            // dialog is open; check must close the dialog or set its DialogResult for action to
            // return.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (_, __) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                // The timer is stopped before check runs, so a later tick cannot call check a
                // second time.
                if (dialog != null) { timer.Stop(); check(dialog); }
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        [Fact]
        public void CommandLineNamesTheAgentScript()
        {
            // The switch is /AGENT and the argument after it is the script path; a leaflet path
            // placed before the switch still lets it be found.
            var args = new Program.Arguments(new[] { "a.qlf", "/AGENT", "run.txt" });
            Assert.True(args.IsAgent);
            Assert.Equal("run.txt", args.AgentScriptPath);
            // A lower-case /agent with no script path after it does not make an agent run.
            Assert.False(new Program.Arguments(new[] { "/agent" }).IsAgent);
            Assert.False(Program.CommandLineArgs.IsAgent);
        }

        [Fact]
        public void ALeafletNamedOnTheCommandLineBecomesTheFirstRecentFile()
        {
            // The unique name makes the path new to the recent list and lets it be deleted
            // afterwards.
            string path = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N") + ".qlf");
            using (var project = new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject())
                TelbeRo.Common.File.ChunkSerializer.Serialize(path, Project.FilePrefix, project);
            // settingPath is private, so reflection reads where a default RecentFiles keeps its
            // list. The file's lines are saved now and, in finally, restored or the file deleted,
            // leaving the list as it was.
            string settings = (string)typeof(RecentFiles).GetField("settingPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new RecentFiles());
            string[] kept = File.Exists(settings) ? File.ReadAllLines(settings) : null;
            string recentItem = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (_, __) =>
            {
                var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                // Waits until Main has shown the window.
                if (form == null || !form.Visible) return;
                timer.Stop();
                var item = Item(form, UICommand.Recent1);
                ((UICommandInfo<UICommand>)item.Tag).InvokeUpdate(item);
                recentItem = item.Text;
                form.Close();
            };
            timer.Start();
            try
            {
                // Main is private and static; Invoke returns only after the window that the timer
                // closes has gone.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { path } });
                Assert.Equal(path, File.ReadLines(settings).First());
                // The & marks 1 as the item's access key, and the item shows only the file name,
                // not the full path.
                Assert.Equal("&1 " + Path.GetFileName(path), recentItem);
            }
            finally
            {
                timer.Dispose();
                File.Delete(path);
                if (kept != null) File.WriteAllLines(settings, kept); else File.Delete(settings);
            }
        }

        [Fact]
        public void MainWindowDrawsTheTemplatePageAtPaperSizeWithItsFold()
        {
            using (var form = Open(TemplateKind.WhiteL2))
            {
                Assert.StartsWith("新しいリーフレット", form.Text);
                Rectangle page = form.EditView.PageRectangle;
                // A4 landscape is 297 by 210 mm, a ratio of about 1.41, and the page must fit
                // wholly inside the view.
                Assert.Equal(2970.0 / 2100.0, (double)page.Width / page.Height, 2);
                Assert.True(form.EditView.ClientRectangle.Contains(page));

                using (var bmp = new Bitmap(297, 210))
                using (var g = Graphics.FromImage(bmp))
                {
                    form.EditView.DrawPage(g, new Rectangle(0, 0, 297, 210));
                    // Column 148 is half of 297; since the line is dashed, only some rows between
                    // 20 and 189 are darker.
                    Assert.Contains(Enumerable.Range(20, 170), y => bmp.GetPixel(148, y).R < 250);   // dashed fold in the middle
                    // Pixel 75, 105 lies inside the left panel, away from the fold and the edge,
                    // and stays white.
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(75, 105).ToArgb());
                    Assert.True(bmp.GetPixel(2, 105).R < 250);                                        // unprintable edge
                }
                form.Close();
            }
        }

        [Fact]
        public void ZoomSetsTheViewScaleAndAutoZoomFitsThePage()
        {
            using (var form = Open(TemplateKind.WhiteP1))
            {
                var zoom = new ZoomControlSource(form);
                // With false the given scale is taken as it is, so the page is drawn at twice its
                // pixel size and the scroll area outgrows the view.
                zoom.SetZoom(false, 2f);
                Assert.Equal(2f, form.EditView.ZoomScale);
                Assert.Equal(form.Project.CurPage.SizeAsPixel.Width * 2, form.EditView.PageRectangle.Width);
                Assert.True(form.EditView.AutoScrollMinSize.Height > form.EditView.ClientSize.Height);

                // With true the page is fitted to the view, so the 2 passed in gives way to a
                // smaller scale and the whole page is visible.
                zoom.SetZoom(true, 2f);
                Assert.True(zoom.ZoomScale < 2f);
                Assert.True(form.EditView.ClientRectangle.Contains(form.EditView.PageRectangle));
                form.Close();
            }
        }

        [Fact]
        public void PocketShowsAndHidesThePocketBar()
        {
            using (var form = Open(TemplateKind.WhiteL2))
            {
                // The pocket bar sits in the first panel of the form's only SplitContainer; Single
                // throws unless there is exactly one of each.
                var bar = form.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<PocketBar>().Single();
                var pocket = (ToolStripMenuItem)Item(form, UICommand.Pocket);
                pocket.PerformClick();
                Assert.True(bar.Visible);
                pocket.PerformClick();
                Assert.False(bar.Visible);
                form.Close();
            }
        }

        [Fact]
        public void AboutOpensTheAboutBox()
        {
            using (var form = Open(TemplateKind.WhiteL2))
            {
                bool shown = false;
                WhileModal<AboutForm>(about => { shown = true; about.Close(); }, () => Item(form, UICommand.About).PerformClick());
                Assert.True(shown);
                form.Close();
            }
        }

        [Fact]
        public void NewStartsAnotherLeafletFromTheTemplateDialog()
        {
            using (var form = Open(TemplateKind.WhiteL2))
            {
                Project old = form.Project;
                WhileModal<TemplateForm>(dialog =>
                {
                    // Radio buttons sit both directly on the dialog and inside panels, so both
                    // places are searched.
                    var buttons = dialog.Controls.OfType<RadioImageButton>().Concat(dialog.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<RadioImageButton>()));
                    // The white category is chosen first and then the template whose Tag is
                    // WhiteP1; setting DialogResult closes the modal dialog as OK.
                    buttons.First(b => b.Name == "whiteRadioImageButton").Checked = true;
                    buttons.First(b => Equals(b.Tag, TemplateKind.WhiteP1)).Checked = true;
                    dialog.DialogResult = DialogResult.OK;
                }, () => Item(form, UICommand.New).PerformClick());

                Assert.NotSame(old, form.Project);
                Assert.False(form.Project.CurPage.IsLandscape);
                Assert.Equal(FoldMode.None, form.Project.CurPage.Fold);
                form.Close();
            }
        }

        [Fact]
        public void AgentScriptRunsCommandsUntilExitClosesTheWindow()
        {
            string script = Path.GetTempFileName();
            // The blank line between the two commands is part of the script, and the test expects
            // it not to stop the run.
            File.WriteAllText(script, "Pocket\n\nExit\n");
            try
            {
                var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteL2).CreateProject(), "", new RecentFiles());
                bool pocketShown = false, timedOut = false;
                // The VisibleChanged handler is attached only once the form is shown, so only a
                // later change, such as the one the Pocket command makes, sets pocketShown.
                form.Shown += (_, __) => form.Controls.OfType<SplitContainer>().Single().Panel1.VisibleChanged += (s, e) => pocketShown = true;
                var limit = new Timer { Interval = 10000 };
                // A ten-second limit closes the window if the script's Exit never does, and
                // records that it had to.
                limit.Tick += (_, __) => { timedOut = true; form.Close(); };
                limit.Start();
                LeafletAgent.Instance.Initialize(script);
                // Application.Run returns when the window closes; the agent was initialized before
                // it so the scripted commands run inside this loop.
                Application.Run(form);
                limit.Dispose();
                Assert.True(pocketShown);
                Assert.False(timedOut);
            }
            finally
            {
                File.Delete(script);
            }
        }

        [Fact]
        public void AgentScriptRunsTheOrderCommandsOfTheToolbarsSplitButton()
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "InsertRectangle\nInsertEllipse\nOrderBottom\n");
            var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName()));
            // The agent's private queue shows when every scripted command has been taken.
            var commands = (Queue<string>)typeof(LeafletAgent).GetField("commands", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LeafletAgent.Instance);
            var orders = new List<string>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += (_, __) =>
            {
                // Waits for the window and for an empty queue before reading the kinds of the
                // page's objects in list order.
                if (!form.Visible || commands.Count > 0) return;
                orders.Add(string.Join(" ", form.Project.CurPage.DrawObjects.Select(o => o.Kind)));
                // After the first script, a second one holding OrderTop is loaded into the same
                // agent, and a later tick records the order again.
                if (orders.Count == 1)
                {
                    File.WriteAllText(script, "OrderTop\n");
                    LeafletAgent.Instance.Initialize(script);
                    return;
                }
                timer.Stop();
                form.CommandManager.Modified = false;
                form.Close();
            };
            var limit = new Timer { Interval = 10000 };
            limit.Tick += (_, __) => { form.CommandManager.Modified = false; form.Close(); };
            timer.Start();
            limit.Start();
            LeafletAgent.Instance.Initialize(script);
            Application.Run(form);
            timer.Dispose();
            limit.Dispose();
            File.Delete(script);
            // The shapes are inserted as Rectangle then Ellipse. OrderBottom moves the ellipse,
            // the last inserted, to the front of the list, and OrderTop moves it back to the end.
            Assert.Equal(new[] { "Ellipse Rectangle", "Rectangle Ellipse" }, orders);
        }
    }
}
