/*
 * A user control whose only custom drawing is a RectangularDropShadow rendered through
 * RenderBottom over the whole client rectangle. This happens on every paint, after the base
 * painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    public class ShadowControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Drawing.RectangularDropShadow shadow = new TelbeRo.Common.Drawing.RectangularDropShadow(5, 0.8f);

        public ShadowControl()
        {
            InitializeComponent();
            // Double buffering keeps the shadow from flickering on repaint.
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            shadow.RenderBottom(e.Graphics, this.ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ShadowControl";
            this.Size = new System.Drawing.Size(681, 41);
            this.ResumeLayout(false);
        }
    }
}
