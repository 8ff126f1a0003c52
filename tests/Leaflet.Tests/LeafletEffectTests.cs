using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common.Forms.UICommands;
using TelbeRo.Common.Settings;
using TelbeRo.Cube.Leaflet;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Draws.Effects;
using TelbeRo.Cube.Leaflet.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using Xunit;

namespace Leaflet.Tests
{
    public class LeafletEffectTests
    {
        /// <summary>The menu item of cmd: in the main menu or in a drop-down button of a tool strip (the effects are in the edit toolbar's).</summary>
        static ToolStripItem Item(Form form, UICommand cmd) =>
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .Concat(form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownButton>()).SelectMany(b => b.DropDownItems.Cast<ToolStripItem>()))
                .First(i => (i.Tag as UICommandInfo<UICommand>)?.UICommand == cmd);

        static void Run(Form form, UICommand cmd) => Item(form, cmd).PerformClick();

        /// <summary>cmd's item, updated as the command manager updates it when its drop-down opens. (Opened and hidden from code,
        /// a drop-down keeps Mono's keyboard capture, and later windows get no keys.)</summary>
        static ToolStripMenuItem Updated(Form form, UICommand cmd)
        {
            var item = (ToolStripMenuItem)Item(form, cmd);
            ((UICommandInfo<UICommand>)item.Tag).InvokeUpdate(item);
            return item;
        }

        /// <summary>The page drawn at 2 page units (0.2 mm) a pixel; column x's red values from 40 rows above row y to 60 below.</summary>
        static int[] Column(MainForm form, int x, int y)
        {
            using (var bmp = new Bitmap(1050, 1485))
            {
                using (var g = Graphics.FromImage(bmp))
                    form.EditView.DrawPage(g, new Rectangle(0, 0, 1050, 1485));
                return Enumerable.Range(y - 40, 100).Select(row => (int)bmp.GetPixel(x, row).R).ToArray();
            }
        }

        [Fact]
        public void EachEffectIsAppliedToTwoSelectedShapesDrawnAndUndone()
        {
            using (var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName())))
            {
                form.Show();
                foreach (var cmd in new[] { UICommand.InsertRectangle, UICommand.InsertEllipse, UICommand.SelectAll })
                    Run(form, cmd);
                RectangleF bounds = form.Project.CurPage.DrawObjects[0].GetBounds();
                int bottom = (int)bounds.Bottom / 2, x = (int)(bounds.X + bounds.Width * 3 / 4) / 2;
                // Column x crosses the ellipse's arc about 20 pixels above the shapes' bottom edge; below the edge is blank paper.
                int[] plain = Column(form, x, bottom);
                Assert.All(plain.Skip(41), r => Assert.Equal(255, r));

                Run(form, UICommand.EffectShadow);
                Assert.All(form.Project.CurPage.DrawObjects, o => Assert.IsType<ShadowEffect>(o.Effect));
                // The shadow lies 1 mm below and right of the shapes, blurred: grey just under the edge, paper further down.
                int[] shadow = Column(form, x, bottom);
                Assert.InRange(shadow.Skip(41).Take(4).Min(), 0, 200);
                Assert.Equal(255, shadow.Last());

                Run(form, UICommand.Undo);
                Assert.All(form.Project.CurPage.DrawObjects, o => Assert.Null(o.Effect));
                Assert.Equal(plain, Column(form, x, bottom));

                Run(form, UICommand.EffectReflection);
                Assert.All(form.Project.CurPage.DrawObjects, o => Assert.IsType<ReflectionEffect>(o.Effect));
                // Mirrored 1 mm (5 pixels) below the edge: the arc shows about as far below as it is above, fainter
                // (the cache is a few pixels coarse); an unflipped copy would put it some 70 pixels further down.
                int[] reflection = Column(form, x, bottom);
                int arc = Array.IndexOf(plain, plain.Take(36).Min()), mirrored = 48 + Array.IndexOf(reflection.Skip(48).ToArray(), reflection.Skip(48).Min());
                Assert.InRange(mirrored - 40, 40 - arc + 5 - 5, 40 - arc + 5 + 5);
                Assert.InRange(reflection[mirrored], plain[arc] + 1, 254);

                Run(form, UICommand.Undo);
                Assert.All(form.Project.CurPage.DrawObjects, o => Assert.Null(o.Effect));
                form.CommandManager.Modified = false;
                // A drop-down left open outlives its window, and Mono fails painting it afterwards.
                form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>()).ToList().ForEach(b => b.HideDropDown());
                form.Close();
            }
        }

        [Fact]
        public void TheSharedEffectIsCheckedAndEffectsSurviveSaving()
        {
            using (var form = new MainForm(new Template(PaperKind.A4, TemplateKind.WhiteP1).CreateProject(), "", new RecentFiles(Path.GetTempFileName())))
            {
                form.Show();
                foreach (var cmd in new[] { UICommand.InsertRectangle, UICommand.InsertEllipse, UICommand.InsertTriangle })
                    Run(form, cmd);
                form.EditView.Selection = new DrawObjectSelection { 0 };
                Run(form, UICommand.EffectShadow);
                Assert.True(Updated(form, UICommand.EffectShadow).Checked);
                form.EditView.Selection = new DrawObjectSelection { 1 };
                Run(form, UICommand.EffectReflection);
                Run(form, UICommand.SelectAll);
                // Mixed effects: no item is checked; nothing selected: none can run.
                Assert.DoesNotContain(new[] { UICommand.EffectNone, UICommand.EffectShadow, UICommand.EffectReflection }, c => Updated(form, c).Checked);
                form.EditView.Selection = new DrawObjectSelection();
                Assert.False(Updated(form, UICommand.EffectNone).Enabled);

                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".qlf");
                Assert.True(form.SaveFile(path));
                using (Project opened = MainForm.LoadProject(path))
                    Assert.Equal(new Effect.EffectKind?[] { Effect.EffectKind.Shadow, Effect.EffectKind.Reflection, null }, opened.CurPage.DrawObjects.Select(o => o.Effect?.Kind));
                File.Delete(path);
                form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>()).ToList().ForEach(b => b.HideDropDown());
                form.Close();
            }
        }
    }
}
