/*
 * Builds forms and controls from their designer resources and checks visible text, sizes and
 * layout. AboutForm is shown and its message queue pumped so that layout has run before bounds are
 * compared.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Forms.Printing;
using Xunit;

namespace Leaflet.Tests
{
    public class CommonResourcesTests
    {
        [Fact]
        public void AboutFormShowsTitleWithControlsInsideAndApart()
        {
            using (var form = new AboutForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal(Utility.AssemblyTitle + " のバージョン情報", form.Text);
                var controls = form.Controls.Cast<Control>().ToList();
                Assert.Contains(controls, c => c.Text.StartsWith(Utility.AssemblyTitle + " Version "));
                Assert.All(controls.OfType<Button>(), b => Assert.NotEqual("", b.Text));
                foreach (var c in controls)
                {
                    // Every direct child of the form must sit wholly inside the client area and
                    // overlap no other direct child; nested controls are not checked.
                    Assert.True(form.ClientRectangle.Contains(c.Bounds), c.Name);
                    Assert.DoesNotContain(controls, o => o != c && o.Bounds.IntersectsWith(c.Bounds));
                }
            }
        }

        [Fact]
        public void FormsAndControlsBuildFromTheirResources()
        {
            // At construction the detail form's title is only the suffix, and the zoom control and
            // preview form build even with null arguments.
            using (var form = new AboutDetailForm())
                Assert.Equal(" の詳細情報", form.Text);
            using (var zoom = new ZoomControl(null))
                Assert.Equal(new Size(220, 250), zoom.Size);
            using (var preview = new PrintPreviewForm(null, null))
                Assert.Equal("印刷プレビュー", preview.Text);
            using (var list = new FileListView())
                Assert.Equal(new Size(300, 200), list.Size);
        }
    }
}
