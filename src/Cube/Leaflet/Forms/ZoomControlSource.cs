/*
 * Adapter that exposes the main form's edit view to a zoom control through IZoomControlSource.
 * Each member reads from or forwards to the current edit view and page on every call. It therefore
 * follows page and zoom changes while holding no state beyond the form.
 */
using System.Drawing;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// メイン画面の編集ビューを ZoomControl に見せるアダプターです。内容の座標は、等倍のページの pixel です。
    /// </summary>
    internal class ZoomControlSource : IZoomControlSource
    {
        private MainForm mainForm;

        internal ZoomControlSource(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        private EditView EditView
        {
            get { return this.mainForm.EditView; }
        }

        public SizeF ContentSize
        {
            get { return this.mainForm.Project.CurPage.SizeAsPixel; }
        }

        public RectangleF ContentViewBounds
        {
            get
            {
                Rectangle page = this.EditView.PageRectangle;
                float zoom = this.EditView.ZoomScale;
                // Negating the page rectangle's offset and dividing by the zoom gives the visible
                // area in unzoomed pixels. Example: a page at x -200 with zoom 2 and a client 800
                // wide gives x 100 and width 400.
                var bounds = new RectangleF(-page.X / zoom, -page.Y / zoom, this.EditView.ClientSize.Width / zoom, this.EditView.ClientSize.Height / zoom);
                // Clipped to the page, so any visible area around the page is not part of the
                // bounds.
                bounds.Intersect(new RectangleF(PointF.Empty, this.ContentSize));
                return bounds;
            }
        }

        public void DrawContent(Graphics g, Size size)
        {
            this.EditView.DrawPage(g, new Rectangle(Point.Empty, size));
        }

        public float ZoomScale
        {
            get { return this.EditView.ZoomScale; }
        }

        public bool IsAutoZoom
        {
            get { return this.EditView.IsAutoZoom; }
        }

        public void SetZoom(bool auto, float scale)
        {
            this.EditView.SetZoom(auto, scale);
        }

        public Point ScrollPosition
        {
            get { return this.EditView.AutoScrollPosition; }
            set
            {
                this.EditView.AutoScrollPosition = value;
                // Repaints so that the new position shows at once.
                this.EditView.Invalidate();
            }
        }

        public SizeF ContentSizeAsPixel
        {
            // The zoomed size, unlike ContentSize, which is the page at its unzoomed size.
            get { return this.EditView.PageRectangle.Size; }
        }

        public Rectangle ClientRectangle
        {
            get { return this.EditView.ClientRectangle; }
        }
    }
}
