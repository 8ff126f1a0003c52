/*
 * Adapts a leaflet Page to the poster-print source interface. It reports the page size and draws
 * the page's background and objects in print mode.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelbeRo.Common.Drawing;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    // PosterPrintFormと共通の処理を処理するクラスです

    internal class PosterPrintSource : TelbeRo.Common.Forms.IPosterPrintSource
    {
        Page page;

        internal PosterPrintSource(Page page)
        {
            this.page = page;
        }

        public float Width { get { return page.Size.Width; } }

        public float Height { get { return page.Size.Height; } }

        public void Draw(System.Drawing.Graphics g)
        {
            g.Clear(page.BackColor);

            // One new identity matrix serves for both coordinate conversions, so project and
            // device coordinates are treated as the same.
            using (var matrix = new System.Drawing.Drawing2D.Matrix())
            {
                page.DrawObjects.Draw(new Cube.Leaflet.Draws.DrawArgs
                {
                    G = g,
                    Mode = Cube.Leaflet.Draws.DrawMode.Print,
                    DeviceToProjectMatrix = matrix,
                    ProjectToDeviceMatrix = matrix,
                });

            }
        }
    }
}
