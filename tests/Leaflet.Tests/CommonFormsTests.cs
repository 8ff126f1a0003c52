/*
 * Renders a drop shadow into an in-memory bitmap and checks it pixel by pixel, then drives a
 * custom combo box and checks its event log. The shadow test samples three points running outward
 * from each edge and from one corner. The combo test reaches protected handlers through a subclass
 * and records every ValueChanged and PreviewCancel event in order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Drawing;
using TelbeRo.Common.Forms;
using Xunit;

namespace Leaflet.Tests
{
    public class RectangularDropShadowTests
    {
        [Fact]
        public void Render_DarkensAroundTheRectangleAndFadesOut()
        {
            using (var shadow = new RectangularDropShadow(6, 0.8f))
            using (var bmp = new Bitmap(60, 60))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                var rect = new Rectangle(20, 20, 20, 20);
                // The 20 x 20 rectangle covers pixels 20 to 39, so x 40 and y 40 are the first
                // pixels outside it on the right and bottom. The points past the shadow lie six
                // pixels beyond the first outside pixel on each side: 46 beyond 40, and 13 beyond
                // 19.
                shadow.Render(g, rect);

                // Along each edge, next to it, further out, and past the radius.
                foreach (var (near, far, past) in new[] {
                    (new Point(40, 30), new Point(44, 30), new Point(46, 30)),
                    (new Point(30, 40), new Point(30, 44), new Point(30, 46)),
                    (new Point(19, 30), new Point(15, 30), new Point(13, 30)),
                    (new Point(30, 19), new Point(30, 15), new Point(30, 13)),
                    (new Point(40, 40), new Point(43, 43), new Point(46, 46)) })
                {
                    int n = bmp.GetPixel(near.X, near.Y).R, f = bmp.GetPixel(far.X, far.Y).R;
                    // The near pixel must be darker than the far one, and the far one still darker
                    // than the white background, so the shadow fades outward.
                    Assert.True(n < f && f < 255, $"{near}:{n} {far}:{f}");
                    Assert.Equal(255, bmp.GetPixel(past.X, past.Y).R);
                }
                // The area under the rectangle itself is shaded more deeply than the first pixel
                // outside its right edge.
                Assert.True(bmp.GetPixel(30, 30).R < bmp.GetPixel(40, 30).R);
            }
        }
    }

    public class ComboBoxExTests
    {
        /// <summary>
        /// Subclass that reaches the combo box's protected handlers. Highlight draws an item in the
        /// Selected state, as the open list does for the item under the pointer. CloseList raises
        /// the drop-down closing, and PressEnter sends the Enter key.
        /// </summary>
        class Probe : ComboBoxEx
        {
            internal void Highlight(int index)
            {
                using (var bmp = new Bitmap(10, 10))
                using (var g = Graphics.FromImage(bmp))
                    OnDrawItem(new DrawItemEventArgs(g, Font, new Rectangle(0, 0, 10, 10), index, DrawItemState.Selected));
            }
            internal void CloseList() => OnDropDownClosed(System.EventArgs.Empty);
            internal void PressEnter() => OnKeyDown(new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void HighlightPreviews_CloseCancels_EnterCommitsOnce()
        {
            using (var box = new Probe())
            {
                box.Items.AddRange(new object[] { "10", "12", "14" });
                var log = new List<string>();
                box.ValueChanged += (_, value, preview) => log.Add((preview ? "preview " : "commit ") + value);
                box.PreviewCancel += () => log.Add("cancel");

                box.Highlight(1);     // before Ready nothing is reported
                box.Ready("10");
                box.Highlight(0);     // the committed value itself is no preview
                // Trace: the first highlight of 12 logs a preview and repeating it logs nothing.
                // The first close logs cancel and the second logs nothing. Of the two Enter
                // presses, only the first commits 14.
                box.Highlight(1);
                box.Highlight(1);
                box.CloseList();
                box.CloseList();
                box.Text = "14";
                box.PressEnter();
                box.PressEnter();

                Assert.Equal(new[] { "preview 12", "cancel", "commit 14" }, log);
                Assert.Equal("14", box.LastSelectedItem);
            }
        }
    }
}
