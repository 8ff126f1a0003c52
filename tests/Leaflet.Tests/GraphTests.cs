/*
 * Tests the graph wizard and graph drawing. Most tests open the main window, start the wizard from
 * its menu, and work the modal wizard from a timer that fires inside its message loop, reaching
 * private controls by reflection. They then check the page's pixels, the serialized chunks, undo
 * and saved files. The remaining tests call GraphData.Draw and GraphScale.CalcScale directly.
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
using TelbeRo.Cube.Common.Graph;
using TelbeRo.Cube.Common.Graph.Pages;
using TelbeRo.Cube.Common.Pocket;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;
using Type = TelbeRo.Cube.Common.Graph.GraphData.GraphObjectType;

namespace Leaflet.Tests
{
    // The graph wizard opened from the main window's menu and worked from a timer while it is modal, through its controls.
    public class GraphTests
    {
        /// <summary>
        /// Each test gets a fresh A4 white one-page project with its own temporary recent-files
        /// store, so no test sees another's leaflet or history.
        /// </summary>
        static void WithMainForm(Action<MainForm> test)
        {
            using (var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName())))
            {
                // Show and DoEvents let the form create and lay out its controls before the test
                // clicks menu items or draws the page.
                form.Show();
                Application.DoEvents();
                test(form);
                // Clearing Modified before Close makes the form close as if the test's edits were
                // already saved.
                form.CommandManager.Modified = false;
                form.Close();
            }
        }

        /// <summary>
        /// GetField with NonPublic does not return private fields of base classes, so the loop
        /// climbs from the runtime type through each base type. A name found nowhere ends with a
        /// null type and a NullReferenceException; a field of another type fails the cast.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            for (System.Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) is FieldInfo f)
                    return (T)f.GetValue(o);
        }

        /// <summary>
        /// CurPage is read through SequentialNaviForm, where the property is looked up, and returns
        /// the wizard page now shown.
        /// </summary>
        static Control Current(GraphNaviForm wizard) => (Control)typeof(SequentialNaviForm).GetProperty("CurPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
        static void Click(GraphNaviForm wizard, string button) => Field<ImageButton>(wizard, button).PerformClick();
        /// <summary>
        /// Only the first level of each main-menu drop-down is searched, matched by the UICommand
        /// in the item's Tag; First throws when no item carries cmd.
        /// </summary>
        static void Run(Form form, UICommand cmd) => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
            .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd).PerformClick();

        /// <summary>Runs steps on the first visible form that match accepts, from a timer inside the modal loop that action opens.</summary>
        static void WhileModal(Func<Form, bool> match, Action<Form> steps, Action action)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so it still fires while
            // action sits in a modal ShowDialog.
            var timer = new Timer { Interval = 200 };
            // The timer stops before steps run, so steps that open another modal dialog do not
            // re-enter this handler; until a match appears it keeps polling every 200 ms.
            timer.Tick += (_, __) => { Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f)); if (form != null) { timer.Stop(); steps(form); } };
            timer.Start();
            // This call returns only after the modal window closes, so steps must close it or the
            // test hangs.
            action();
            timer.Dispose();
        }

        static void Wizard(MainForm form, UICommand cmd, Action<GraphNaviForm> steps) => WhileModal(f => f is GraphNaviForm, f => steps((GraphNaviForm)f), () => Run(form, cmd));

        /// <summary>Answers the first message box and returns its text (Mono's message box keeps it in a field).</summary>
        static string Answer(DialogResult answer, Action action)
        {
            // Stays null when action shows no message box.
            string text = null;
            // Setting DialogResult on the modal box closes it with that answer, which lets action
            // return.
            WhileModal(f => f.GetType().Name == "MessageBoxForm", box => { text = Field<string>(box, "msgbox_text"); box.DialogResult = answer; }, action);
            return text;
        }

        /// <summary>Picks the type, names the items A, B, C, types the values in the data row, Next up to the last page.</summary>
        static void Fill(GraphNaviForm wizard, string typeButton, params int[] values)
        {
            // The first page picks the graph type.
            Field<RadioImageButton>(Current(wizard), typeButton).Checked = true;
            Click(wizard, "nextButton");
            // Item names come from "ABC"[i], so more than three values throws
            // IndexOutOfRangeException.
            for (int i = 0; i < values.Length; i++) Field<DataGridView>(Current(wizard), "dataGridViewHorz")[1, i].Value = "ABC"[i].ToString();
            Click(wizard, "nextButton");
            // Values go into row 1, one column per item.
            for (int i = 0; i < values.Length; i++) Field<DataGridView>(Current(wizard), "table")[i, 1].Value = values[i].ToString();
            while (Field<ImageButton>(wizard, "nextButton").Visible) Click(wizard, "nextButton");
        }

        /// <summary>The page drawn at 2/5; for each colour, how many pixels of each column are near it.</summary>
        static int[][] Columns(MainForm form, params Color[] colors)
        {
            // 840 × 1188 keeps A4's 210:297 proportion (four pixels a millimetre).
            using (var bmp = new Bitmap(840, 1188))
            using (var g = Graphics.FromImage(bmp))
            {
                form.EditView.DrawPage(g, new Rectangle(0, 0, 840, 1188));
                // Colours are near when their channel differences sum below 40; for example (120,
                // 200, 60) against green (110, 210, 55) gives 10 + 10 + 5 = 25.
                Func<Color, Color, bool> near = (a, b) => Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < 40;
                // The result holds one array per colour, each with one pixel count per bitmap
                // column.
                return colors.Select(c => Enumerable.Range(0, bmp.Width).Select(x => Enumerable.Range(0, bmp.Height).Count(y => near(bmp.GetPixel(x, y), c))).ToArray()).ToArray();
            }
        }

        /// <summary>
        /// Serializing to bytes gives a value that compares exactly, so a restored graph must match
        /// byte for byte.
        /// </summary>
        static byte[] Chunks(IChunkSerializable obj) { var stream = new MemoryStream(); ChunkSerializer.Serialize(stream, "", obj); return stream.ToArray(); }

        [Fact]
        public void BarAndPieGraphsMadeInTheWizardAppearOnThePageWithTheirValuesAndEditUndoes() => WithMainForm(form =>
        {
            // These are the colours the pixel counts look for.
            Color green = Color.FromArgb(110, 210, 55), red = Color.FromArgb(255, 51, 51), blue = Color.FromArgb(50, 150, 225);
            Wizard(form, UICommand.InsertGraph, w => { Fill(w, "barRadioBtn", 10, 20, 40); Click(w, "completeButton"); });
            // Single fails unless the wizard inserted exactly one object, and IsType fails unless
            // that object is a graph.
            var bar = Assert.IsType<GraphObject>(Assert.Single(form.Project.CurPage.DrawObjects));
            Assert.Equal(new[] { "A", "B", "C" }, bar.Data.ItemListHorz);
            Assert.Equal(new[] { "10", "20", "40" }, bar.Data.NumDatas);
            // One series: the green bars are equally wide, so their areas (runs of columns) go as the values; the legend's box is last.
            int[] column = Columns(form, green)[0];
            var bars = new List<int>();
            for (int x = 1; x < column.Length; x++)
                if (column[x] > 0 && column[x - 1] == 0) bars.Add(column.Skip(x).TakeWhile(n => n > 0).Sum());
            // Three bars plus the legend's box give four runs.
            Assert.Equal(4, bars.Count);
            // With values 20 against 10, the ratio should be 2, and ±10% allows for edge pixels.
            Assert.InRange(bars[1] / (double)bars[0], 1.8, 2.2);
            Assert.InRange(bars[2] / (double)bars[0], 3.6, 4.4);

            // Edit reopens the wizard on its last page; the change is one step.
            byte[] before = Chunks(bar);
            // Edit reopens the wizard on its last page, where the thick-bar option is set
            // directly.
            Wizard(form, UICommand.Edit, w => { Field<RadioImageButton>(Current(w), "thickRadioBtn").Checked = true; Click(w, "completeButton"); });
            Assert.Equal(GraphData.BarWidthType.Thick, bar.Data.BarWidth);
            Run(form, UICommand.Undo);
            // Undo must restore every serialized byte, so the whole edit is a single undo step.
            Assert.Equal(before, Chunks(bar));
            // Deleting the bar lets the pie be the page's only object.
            Run(form, UICommand.Delete);

            Wizard(form, UICommand.InsertGraph, w => { Fill(w, "pieRadioBtn", 10, 20, 40); Click(w, "completeButton"); });
            Assert.Equal(Type.Pie, Assert.IsType<GraphObject>(Assert.Single(form.Project.CurPage.DrawObjects)).Data.GraphType);
            // The total count of each colour is the area of its slice, so the areas should stand
            // as 10:20:40.
            int[] slices = Columns(form, green, red, blue).Select(c => c.Sum()).ToArray();
            Assert.InRange(slices[1] / (double)slices[0], 1.8, 2.2);
            Assert.InRange(slices[2] / (double)slices[0], 3.6, 4.4);
        });

        /// <summary>Draws the type's data, as the wizard stores it, from six values (single series take three) and returns the PNG.</summary>
        static byte[] Draw(Type? type, params int[] values)
        {
            // A null type still builds bar data, but drawing is skipped at the assert, which gives
            // the blank reference image.
            var data = new GraphData { GraphType = type ?? Type.Bar, GraphTitle = "題" };
            // Range types label their columns with value ranges; single-series types take one data
            // row.
            bool ranges = type == Type.Histogram || type == Type.PopulationPyramid, single = type == Type.Picture || type == Type.Pie || type == Type.Histogram;
            data.ItemListHorz.AddRange(ranges ? new[] { "年れい" } : new[] { "A", "B", "C" });
            data.ItemListVert.AddRange(type == Type.Histogram ? new[] { "人数" } : single ? new string[0] : new[] { "X", "Y" });
            data.RangeItemList.AddRange(ranges ? new[] { "0以上", "10以上", "20以上" } : new string[0]);
            // Single-series types get the first three values (1, 2, 3); the others get all six as
            // two rows.
            data.NumDatas.AddRange(values.Take(single ? 3 : 6).Select(v => v.ToString()));
            data.TableDataRowCount = single ? 1 : 2;
            using (var bmp = new Bitmap(800, 600))
            using (var g = Graphics.FromImage(bmp))
            using (var stream = new MemoryStream())
            {
                // The condition short-circuits, so Draw is never called for null.
                Assert.True(type == null || data.Draw(g, new Rectangle(0, 0, 800, 600)));
                bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void EachGraphTypeDrawsItsData()
        {
            byte[] blank = Draw(null);
            for (var type = Type.Picture; type <= Type.PopulationPyramid; type++)
            {
                byte[] first = Draw(type, 1, 2, 3, 4, 5, 6);
                // Each type's image must differ both from the blank image and from the image of
                // the reversed values; the type name is the failure message.
                Assert.True(!first.SequenceEqual(blank) && !first.SequenceEqual(Draw(type, 60, 50, 40, 30, 20, 10)), type.ToString());
            }
        }

        [Fact]
        public void AStackScalesToItsSegmentsAboveAndBelowZero()
        {
            // Series X = [3, 5] and Y = [4, -1]: B stacks 5 above zero and -1 below it.
            var data = new GraphData { GraphType = Type.Stack };
            data.ItemListHorz.AddRange(new[] { "A", "B" });
            data.ItemListVert.AddRange(new[] { "X", "Y" });
            data.NumDatas.AddRange(new[] { "3", "5", "4", "-1" });
            data.TableDataRowCount = 2;
            using (var bmp = new Bitmap(800, 600))
            using (var g = Graphics.FromImage(bmp))
                Assert.True(data.Draw(g, new Rectangle(0, 0, 800, 600)));
            // A's stack, 3 + 4 = 7, is the highest value and B's -1 the lowest, so the scale must
            // reach past both.
            Assert.InRange(data.State.Scale.ScaleMinValue, -5, -1);
            Assert.InRange(data.State.Scale.ScaleMaxValue, 7, 10);
        }

        [Fact]
        public void AGraphSavedFromTheWizardOpensAgainTheSame() => WithMainForm(form =>
        {
            // A unique directory keeps this test's files apart from other runs.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid().ToString("N"))).FullName;
            // In the file dialog: go to dir, type the name, press its OK button.
            Action<GraphNaviForm, string, string> file = (w, button, name) => WhileModal(f => f is CubeFileDialog, dlg =>
            {
                Field<FileListView>(dlg, "fileListView").OpenFolder(dir);
                Field<TextBox>(dlg, "FileNameEdit").Text = name;
                Field<Button>(dlg, "OpenSaveBtn").PerformClick();
            }, () => Click(w, button));
            string refused = null;
            Wizard(form, UICommand.InsertGraph, w =>
            {
                Fill(w, "lineRadioBtn", 3, 1, 2);
                file(w, "saveButton", "g.qgg");
                // A file cut short is refused with a message, and the graph in the wizard stays as it was.
                File.WriteAllBytes(Path.Combine(dir, "cut.qgg"), File.ReadAllBytes(Path.Combine(dir, "g.qgg")).Take(100).ToArray());
                // The message box is answered OK, and its text shows that the cut file was
                // refused.
                refused = Answer(DialogResult.OK, () => file(w, "readButton", "cut.qgg"));
                // Completing inserts the line graph still held in the wizard, the one saved as
                // g.qgg.
                Click(w, "completeButton");
            });
            Assert.NotNull(refused);
            // The second graph comes only from reading g.qgg.
            Wizard(form, UICommand.InsertGraph, w => { file(w, "readButton", "g.qgg"); Click(w, "completeButton"); });
            var graphs = form.Project.CurPage.DrawObjects.Cast<GraphObject>().ToArray();
            Assert.Equal(Type.Line, graphs[1].Data.GraphType);
            // The graph read from the file must serialize exactly like the one built in the
            // wizard.
            Assert.Equal(Chunks(graphs[0].Data), Chunks(graphs[1].Data));
            // The directory is removed only when every assertion above passed.
            Directory.Delete(dir, true);
        });

        [Fact]
        public void ACompositionWithAnEmptyLegendGridIsRefusedAndCancelInsertsNothing() => WithMainForm(form =>
        {
            Wizard(form, UICommand.InsertGraph, w =>
            {
                Field<RadioImageButton>(Current(w), "compositRadioBtn").Checked = true;
                Click(w, "nextButton");
                // A composite graph with an empty legend grid shows this message on Next, and the
                // wizard stays on the item page.
                Assert.Equal("凡例をすべて入力してください。", Answer(DialogResult.OK, () => Click(w, "nextButton")));
                Assert.IsType<InputItemPage>(Current(w));
                // Cancel asks for confirmation; answering Yes closes the wizard.
                Answer(DialogResult.Yes, () => Click(w, "cancelButton"));
            });
            Assert.Empty(form.Project.CurPage.DrawObjects);
        });

        // A manual scale (auto false) takes the data's bounds as its limits and 300 as its step.
        [Theory, InlineData(0, 4321, true, 0, 4500, 500), InlineData(10, 40, true, 0, 40, 5), InlineData(-20, 30, true, -20, 30, 5)]
        [InlineData(-432, -5, true, -450, 0, 50), InlineData(-250, 1000, false, -300, 1200, 300)]
        public void TheScaleCoversTheDataInRoundSteps(double min, double max, bool auto, double scaleMin, double scaleMax, double interval)
        {
            // With auto off, -250 to 1000 is expected as -300 to 1200 in steps of 300, each bound
            // widened to a multiple of the interval; with auto on, 0 to 4321 is expected as 0 to
            // 4500 in steps of 500.
            var scale = new GraphScale { DataMinValue = min, DataMaxValue = max, ManualMinValue = min, ManualMaxValue = max, ManualInterval = 300, IsAutoInterval = auto, IsAutoMinMax = auto };
            scale.CalcScale();
            // Rounding to nine decimals keeps floating-point error in the computed values from
            // failing the exact comparison.
            Assert.Equal(new[] { scaleMin, scaleMax, interval }, new[] { scale.ScaleMinValue, scale.ScaleMaxValue, scale.Interval }.Select(v => Math.Round(v, 9)));
        }
    }
}
