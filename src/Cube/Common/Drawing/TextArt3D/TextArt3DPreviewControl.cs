/*
 * Panel that draws a Renderer's output centred and fitted to the client area. UpdateRenderer
 * builds a new Renderer from PreviewData and prepares it. Each paint prepares it again, so
 * rotation and colour changes show without a rebuild, and then scales the projected bounds to fit
 * before rendering.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
    /// <summary>
    /// 立体文字アートのプレビュー。PreviewScale 倍で中央に描き、はみ出すときは収まるまで縮める。
    /// </summary>
    internal class TextArt3DPreviewControl : Panel
    {
        private Renderer renderer;

        public TextArt3DPreviewControl()
        {
            // Double buffering with all painting done in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints on every size change so the fit is worked out again.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        internal float PreviewScale { get; set; }

        /// <summary>表示するデータ。変えたら UpdateRenderer を呼ぶ。</summary>
        internal TextArt3DData PreviewData { get; set; }

        /// <summary>UpdateRenderer で作ったレンダラー。まだなければ null。</summary>
        internal Renderer Renderer
        {
            get { return this.renderer; }
        }

        /// <summary>
        /// 文字、フォント、厚み、向きを変えたときに、レンダラーを作り直す。回転と色は描くたびに読む。
        /// </summary>
        internal void UpdateRenderer()
        {
            this.renderer = new Renderer(this.PreviewData);
            this.renderer.PrepareRender();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn until UpdateRenderer has run once.
            if (this.renderer == null)
                return;
            this.renderer.PrepareRender();
            RectangleF bounds = this.renderer.Get2DBounds();
            // Empty bounds, for example text made only of spaces, would divide by zero in the
            // scale below.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            Size client = this.ClientSize;
            // Leaves a 4 px margin on each side. Example: client 208×108, bounds 100×50 and
            // PreviewScale 3 give min(3, 2, 2) = 2.
            float scale = Math.Min(this.PreviewScale, Math.Min((client.Width - 8) / bounds.Width, (client.Height - 8) / bounds.Height));
            var g = e.Graphics;
            g.TranslateTransform(client.Width / 2f, client.Height / 2f);
            g.ScaleTransform(scale, scale);
            // The transforms take effect last to first: the bounds' centre moves to the origin, is
            // scaled, and then moves to the client centre.
            g.TranslateTransform(-bounds.X - bounds.Width / 2, -bounds.Y - bounds.Height / 2);
            this.renderer.Render(g);
        }
    }
}
