/*
 * A preview control that scales the output area to fit its client area with a 10-pixel margin on
 * each side. It centers the area over a gray background with a drop shadow, and GraphData then
 * paints in output coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common.Drawing;

namespace TelbeRo.Cube.Common.Graph
{
    // 演出ツールの実行プレビュウィンドウです

    internal class GraphPreviewWnd : UserControl
    {
        System.ComponentModel.IContainer components;

        readonly RectangularDropShadow shadow = new RectangularDropShadow(16, 1.0f);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            // The control owns the shadow renderer, so it disposes it along with its other
            // components.
            if (disposing) shadow.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphPreviewWnd";
            this.ResumeLayout(false);
        }

        internal GraphData GraphData { get; set; }

        internal Size OutputSize { get; set; }

        internal int StepNum { get; set; }

        public GraphPreviewWnd()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle outputRect = new Rectangle(0, 0, OutputSize.Width, OutputSize.Height);

            // A zero or negative output size leaves nothing to scale, so only the gray background
            // is drawn.
            if (OutputSize.Width <= 0 || OutputSize.Height <= 0)
            {
                e.Graphics.Clear(Color.Gray);
                return;
            }

            // Example: a 420 by 320 client with an 800 by 600 output gives ratios 0.5 and 0.5, so
            // the scale is 0.5. The 400 by 300 page is then centered at left 10, top 10.
            float wRatio = (float)(ClientSize.Width - 20) / OutputSize.Width;
            float hRatio = (float)(ClientSize.Height - 20) / OutputSize.Height;
            float scale = Math.Min(wRatio, hRatio);

            float left = (ClientRectangle.Width - OutputSize.Width * scale) / 2;
            float top = (ClientRectangle.Height - OutputSize.Height * scale) / 2;

            e.Graphics.Clear(Color.Gray);

            if (!DesignMode)
            {
                // The shadow is drawn in device pixels, before the transform, around the rectangle
                // that the scaled page will cover.
                Rectangle r = new Rectangle(
                    (int)left + 1, (int)top + 1,
                    (int)(OutputSize.Width * scale), (int)(OutputSize.Height * scale));
                shadow.Render(e.Graphics, r);
            }

            e.Graphics.TranslateTransform(left, top);
            e.Graphics.ScaleTransform(scale, scale);
            e.Graphics.FillRectangle(Brushes.White, outputRect);

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            if (GraphData != null)
                GraphData.Draw(e.Graphics, outputRect, StepNum == 5);
        }
    }
}
