/*
 * Footer bar for the template navigation, with a back button and a next button. Step holds the
 * current step and decides which buttons work and what the next button says. Button clicks go
 * through ChangeStep, which sets Step and then raises StepChanged; setting Step from outside
 * raises nothing.
 */
using System;
using System.Windows.Forms;
using TelbeRo.Cube.Leaflet.Projects;

namespace TelbeRo.Cube.Leaflet.Forms
{
    /// <summary>
    /// テンプレートナビの画面の下に出す帯です。手順を戻るボタンと次へ進むボタンがあります。
    /// 文字の手順の次は、ナビを終えて自由に編集する画面です (Step が None になります)。
    /// </summary>
    internal class TemplateNaviFooterControl : UserControl
    {
        private TemplateNaviStep step = TemplateNaviStep.None;
        private Button backButton = new Button() { Text = "戻る".Kana("もどる"), Dock = DockStyle.Left, Width = 120 };
        private Button nextButton = new Button() { Text = "次へ".Kana("つぎへ"), Dock = DockStyle.Right, Width = 120 };

        internal TemplateNaviFooterControl()
        {
            this.Height = 40;
            this.Padding = new Padding(8, 6, 8, 6);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            // Back always returns to the image step; it is enabled only on the text step.
            this.backButton.Click += delegate(object _, EventArgs __) { this.ChangeStep(TemplateNaviStep.Image); };
            // From the image step, next moves to text; from any other step, next goes to None.
            this.nextButton.Click += delegate(object _, EventArgs __) { this.ChangeStep(this.step == TemplateNaviStep.Image ? TemplateNaviStep.Text : TemplateNaviStep.None); };
        }

        /// <summary>
        /// ボタンで手順が変わったときに発生します。
        /// </summary>
        internal event EventHandler StepChanged;

        /// <summary>
        /// 現在の手順です。写真の手順では「次へ」、文字の手順では「戻る」と「自由に編集する」が押せます。
        /// </summary>
        internal TemplateNaviStep Step
        {
            get { return this.step; }
            set
            {
                this.step = value;
                // Example: on Image, back is disabled and next is enabled; on None, both are
                // disabled.
                this.backButton.Enabled = value == TemplateNaviStep.Text;
                this.nextButton.Enabled = value != TemplateNaviStep.None;
                this.nextButton.Text = value == TemplateNaviStep.Text ? "自由に編集する".Kana("じゆうにへんしゅうする") : "次へ".Kana("つぎへ");
            }
        }

        private void ChangeStep(TemplateNaviStep value)
        {
            this.Step = value;
            if (this.StepChanged != null)
            {
                this.StepChanged(this, EventArgs.Empty);
            }
        }
    }
}
