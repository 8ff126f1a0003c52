/*
 * Draws a two-step navigation header in OnPaintBackground: a stretched bar, step-1 and step-2
 * images side by side in active or inactive form according to Step, and below them a message strip
 * with the current step's message image. Setting Step resizes the control to step image height
 * plus message image height and repaints; resizing also repaints. The images are taken from
 * resources when the control is created and disposed with it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Projects;
using TelbeRo.Cube.Leaflet.Properties;

namespace TelbeRo.Cube.Leaflet.Forms
{
    public partial class TemplateNaviHeaderControl : UserControl
    {
        // イメージ
        private TemplateNaviStep step = TemplateNaviStep.None;
        private Image step1ActiveImage = Resources.TemplateNaviHeader_Step1Active;
        private Image step1InactiveImage = Resources.TemplateNaviHeader_Step1Inactive;
        private Image step2ActiveImage = Resources.TemplateNaviHeader_Step2Active;
        private Image step2InactiveImage = Resources.TemplateNaviHeader_Step2Inactive;
        private Image step1MessageImage = Resources.TemplateNaviHeader_Step1MessageImage;
        private Image step2MessageImage = Resources.TemplateNaviHeader_Step2MessageImage;
        private Image messageBGImage = Resources.TemplateNaviHeader_MessageBG.ToMetafile();
        private Image stepBGImage = Resources.TemplateNaviHeader_BarBG;

        public TemplateNaviHeaderControl()
        {
            // Double buffering avoids flicker from painting the surface in several DrawImage
            // calls.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        internal TemplateNaviStep Step
        {
            set
            {
                if (step != value)
                {
                    step = value;
                    // Height changes only on a Step change, so the control keeps its designer
                    // height of 80 until Step is first set to something other than None.
                    this.Height = step1ActiveImage.Height + step1MessageImage.Height;
                    this.Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Nearest-neighbour sampling with a half-pixel offset keeps the stretched bar and step
            // images from blurring at their edges.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;

            // ステップ
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.DrawImage(this.stepBGImage, 0, 0, this.ClientSize.Width + 30, this.stepBGImage.Height);
            g.DrawImage((this.step == TemplateNaviStep.Type) ? this.step1ActiveImage : this.step1InactiveImage, 0, 0, this.step1ActiveImage.Width, this.step1ActiveImage.Height);
            g.DrawImage((this.step == TemplateNaviStep.Text) ? this.step2ActiveImage : this.step2InactiveImage, this.step1ActiveImage.Width, 0, this.step2ActiveImage.Width, this.step2ActiveImage.Height);

            // メッセージ
            g.DrawImage(this.messageBGImage, 0, this.step1ActiveImage.Height, this.ClientSize.Width + 1, this.step1MessageImage.Height + 1);
            // Any step other than Type, including None and Text, shows the step-2 message.
            Image msg = (this.step == TemplateNaviStep.Type) ? this.step1MessageImage : this.step2MessageImage;
            // The offset is reset so the message image is drawn at its own size without the
            // half-pixel shift.
            g.PixelOffsetMode = PixelOffsetMode.Default;
            g.DrawImage(msg, 0, this.step1ActiveImage.Height, msg.Width, msg.Height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }
    }
}
