using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Drawing;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Cube.Leaflet.Projects;
using DrawMode = TelbeRo.Cube.Leaflet.Draws.DrawMode;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// 現在のページを表示して編集するビューです。拡大・縮小とスクロールができます。
    /// </summary>
    internal class EditView : UserControl
    {
        /// <summary>
        /// ページの周りに空ける幅です。単位は、pixelです。
        /// </summary>
        private const int MarginPixel = 20;

        /// <summary>
        /// 用紙の縁の、印刷できない幅です。単位は、0.1mmです。
        /// </summary>
        private const float UnprintableMargin = 50;

        private float zoom = 1f;
        private bool autoZoom = true;

        /// <summary>
        /// 印刷できない用紙の縁（ページ座標）です。
        /// </summary>
        private GraphicsPath unprintablePath = new GraphicsPath();

        private RectangularDropShadow pageShadow = new RectangularDropShadow(8, 0.8f);

        internal EditView()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.AutoScroll = true;
            this.BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// このビューを持つメイン画面です。表示するプロジェクトはここから取ります。
        /// </summary>
        internal MainForm MainForm { get; set; }

        private Page Page
        {
            get { return this.MainForm.Project.CurPage; }
        }

        /// <summary>
        /// 表示倍率です。1 でページを実寸で表示します。
        /// </summary>
        internal float ZoomScale
        {
            get { return this.zoom; }
        }

        /// <summary>
        /// ビューの大きさに合わせて倍率を決めるか
        /// </summary>
        internal bool IsAutoZoom
        {
            get { return this.autoZoom; }
        }

        /// <summary>
        /// 表示中のページの矩形です。スクロール位置を含むクライアント座標で、単位は pixel です。
        /// </summary>
        internal Rectangle PageRectangle
        {
            get
            {
                Size size = this.Page.SizeAsPixel;
                var rect = new Rectangle(0, 0, (int)(size.Width * this.zoom), (int)(size.Height * this.zoom));
                // A page smaller than the view is centred; a larger one starts at the margin and scrolls.
                rect.X = Math.Max((this.ClientSize.Width - rect.Width) / 2, MarginPixel);
                rect.Y = Math.Max((this.ClientSize.Height - rect.Height) / 2, MarginPixel);
                rect.Offset(this.AutoScrollPosition);
                return rect;
            }
        }

        /// <summary>
        /// 倍率を設定します。表示中の中央の位置は保ちます。
        /// </summary>
        internal void SetZoom(bool auto, float scale)
        {
            Rectangle rect = this.PageRectangle;
            var center = new PointF((this.ClientSize.Width / 2f - rect.X) / this.zoom, (this.ClientSize.Height / 2f - rect.Y) / this.zoom);

            this.autoZoom = auto;
            this.zoom = scale;
            this.UpdateClient();

            // The page rectangle in scroll-content coordinates, then the scroll that puts the old centre mid-view.
            rect = this.PageRectangle;
            rect.Offset(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y);
            this.AutoScrollPosition = new Point((int)(rect.X + center.X * this.zoom - this.ClientSize.Width / 2),
                                                (int)(rect.Y + center.Y * this.zoom - this.ClientSize.Height / 2));
            this.Invalidate();
        }

        /// <summary>
        /// ページの大きさと倍率から、スクロールする範囲を更新して再描画します。
        /// </summary>
        internal void UpdateClient()
        {
            if (this.autoZoom)
            {
                Size size = this.Page.SizeAsPixel;
                this.zoom = Math.Min((float)(this.ClientSize.Width - MarginPixel * 2) / size.Width,
                                     (float)(this.ClientSize.Height - MarginPixel * 2) / size.Height);
                this.AutoScrollMinSize = Size.Empty;
            }
            else
            {
                Rectangle rect = this.PageRectangle;
                this.AutoScrollMinSize = new Size(rect.Width + MarginPixel * 2, rect.Height + MarginPixel * 2);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 現在のページの大きさから、印刷できない縁の領域を作り直します。
        /// </summary>
        internal void UpdateUnprintablePath()
        {
            SizeF size = this.Page.Size;
            this.unprintablePath.Reset();
            // The outer and inner rectangles with the alternate fill mode leave only the ring along the edges.
            this.unprintablePath.AddRectangle(new RectangleF(PointF.Empty, size));
            this.unprintablePath.AddRectangle(new RectangleF(UnprintableMargin, UnprintableMargin, size.Width - UnprintableMargin * 2, size.Height - UnprintableMargin * 2));
            this.Invalidate();
        }

        /// <summary>
        /// ページを rect に描きます。背景色、折り線、オブジェクト、印刷できない縁の順です。
        /// </summary>
        internal void DrawPage(Graphics g, Rectangle rect)
        {
            Page page = this.Page;
            using (var back = new SolidBrush(page.BackColor))
            {
                g.FillRectangle(back, rect);
            }

            using (var projectToDevice = new Matrix())
            {
                projectToDevice.Translate(rect.X, rect.Y);
                projectToDevice.Scale(rect.Width / page.Size.Width, rect.Height / page.Size.Height);
                using (Matrix deviceToProject = projectToDevice.Clone())
                {
                    deviceToProject.Invert();
                    GraphicsState state = g.Save();
                    g.Transform = projectToDevice;

                    DrawFoldLine(g, page.Size, page.Fold, deviceToProject);
                    page.DrawObjects.Draw(new DrawArgs { G = g, Mode = DrawMode.Edit, ProjectToDeviceMatrix = projectToDevice, DeviceToProjectMatrix = deviceToProject, });

                    using (var brush = new SolidBrush(Color.FromArgb(64, 128, 128, 128)))
                    {
                        g.FillPath(brush, this.unprintablePath);
                    }
                    g.Restore(state);
                }
            }
        }

        /// <summary>
        /// 用紙の折り線を描きます。g はページ座標（0.1mm）で描くように変換されている必要があります。
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="pageSize">用紙の大きさ</param>
        /// <param name="fold">折り方</param>
        /// <param name="deviceToProject">デバイスからページ座標への変換行列。線の太さを 1 pixel にするために使います。</param>
        internal static void DrawFoldLine(Graphics g, SizeF pageSize, FoldMode fold, Matrix deviceToProject)
        {
            int panels = fold == FoldMode.Horizontal3 ? 3 : fold == FoldMode.Horizontal2 ? 2 : 1;
            PointF[] pixel = { new PointF(1, 0) };
            deviceToProject.TransformVectors(pixel);
            using (var pen = new Pen(Color.FromArgb(160, 160, 160), pixel[0].X) { DashStyle = DashStyle.Dash })
            {
                // The sheet is folded into equal panels, so a two-fold has one line at the middle.
                for (int i = 1; i < panels; i++)
                {
                    float x = pageSize.Width * i / panels;
                    g.DrawLine(pen, x, 0, x, pageSize.Height);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = this.PageRectangle;
            this.pageShadow.Render(e.Graphics, rect);
            this.DrawPage(e.Graphics, rect);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The designer sizes the view before the main window and its project are set.
            if (this.MainForm != null && this.MainForm.Project != null)
            {
                this.UpdateClient();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Utility.ReleaseObj(ref this.unprintablePath);
                Utility.ReleaseObj(ref this.pageShadow);
            }
            base.Dispose(disposing);
        }
    }
}
