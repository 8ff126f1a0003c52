using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
    internal class ImageEffectLiteControl : ImageEffectControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ImageEffectLiteControl()
        {
            InitializeComponent();
            trimmingTileView.LiteMode = true;
            effectTileView.LiteMode = true;
        }

        private void ImageEffectLiteControl_Load(object sender, EventArgs e)
        {
            InitTrimmingUI(trimmingTileView);
            InitLightnessUI(lightnessTrackBar);
            InitBlurEdgeUI(effectTileView);
            resetLightnessButton.Click += (s, ev) =>
            {
                lightnessTrackBar.Value = 0;
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナーのサポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEffectLiteControl));
            this.lightnessGroupBox = new System.Windows.Forms.GroupBox();
            this.resetLightnessButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lightnessTrackBar = new System.Windows.Forms.TrackBar();
            this.trimmingTileView = new TelbeRo.Cube.Common.Drawing.ImageEffects.TrimmingTileView();
            this.label1 = new System.Windows.Forms.Label();
            this.effectTileView = new TelbeRo.Cube.Common.Drawing.ImageEffects.EffectTileView();
            this.label4 = new System.Windows.Forms.Label();
            this.lightnessGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lightnessTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // lightnessGroupBox
            // 
            resources.ApplyResources(this.lightnessGroupBox, "lightnessGroupBox");
            this.lightnessGroupBox.Controls.Add(this.resetLightnessButton);
            this.lightnessGroupBox.Controls.Add(this.label3);
            this.lightnessGroupBox.Controls.Add(this.label2);
            this.lightnessGroupBox.Controls.Add(this.lightnessTrackBar);
            this.lightnessGroupBox.Name = "lightnessGroupBox";
            this.lightnessGroupBox.TabStop = false;
            // 
            // resetLightnessButton
            // 
            resources.ApplyResources(this.resetLightnessButton, "resetLightnessButton");
            this.resetLightnessButton.Name = "resetLightnessButton";
            this.resetLightnessButton.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lightnessTrackBar
            // 
            resources.ApplyResources(this.lightnessTrackBar, "lightnessTrackBar");
            this.lightnessTrackBar.Maximum = 125;
            this.lightnessTrackBar.Minimum = -125;
            this.lightnessTrackBar.Name = "lightnessTrackBar";
            this.lightnessTrackBar.TabStop = false;
            this.lightnessTrackBar.TickFrequency = 25;
            // 
            // trimmingTileView
            // 
            resources.ApplyResources(this.trimmingTileView, "trimmingTileView");
            this.trimmingTileView.BackColor = System.Drawing.Color.White;
            this.trimmingTileView.ItemInterval = new System.Drawing.Size(4, 4);
            this.trimmingTileView.LiteMode = true;
            this.trimmingTileView.Name = "trimmingTileView";
            this.trimmingTileView.ViewPadding = new System.Drawing.Size(4, 4);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // effectTileView
            // 
            resources.ApplyResources(this.effectTileView, "effectTileView");
            this.effectTileView.BackColor = System.Drawing.Color.White;
            this.effectTileView.ItemInterval = new System.Drawing.Size(4, 4);
            this.effectTileView.LiteMode = true;
            this.effectTileView.Name = "effectTileView";
            this.effectTileView.ViewPadding = new System.Drawing.Size(4, 4);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ImageEffectLiteControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.effectTileView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trimmingTileView);
            this.Controls.Add(this.lightnessGroupBox);
            this.Name = "ImageEffectLiteControl";
            this.Load += new System.EventHandler(this.ImageEffectLiteControl_Load);
            this.lightnessGroupBox.ResumeLayout(false);
            this.lightnessGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lightnessTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox lightnessGroupBox;
        private Button resetLightnessButton;
        private Label label3;
        private Label label2;
        private TrackBar lightnessTrackBar;
        private TrimmingTileView trimmingTileView;
        private Label label1;
        private EffectTileView effectTileView;
        private Label label4;
    }

    public class DummyForm : Form
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DummyForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(117, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "編集不可";
            // 
            // DummyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 263);
            this.Controls.Add(this.label1);
            this.Name = "DummyForm";
            this.Text = "DummyForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
    }
}
