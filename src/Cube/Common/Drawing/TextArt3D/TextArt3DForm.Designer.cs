namespace TelbeRo.Cube.Common.Drawing.TextArt3D
{
    partial class TextArt3DForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextArt3DForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.lightComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.colorGroupBox = new System.Windows.Forms.GroupBox();
            this.grayRadioButton = new System.Windows.Forms.RadioButton();
            this.purpleRadioButton = new System.Windows.Forms.RadioButton();
            this.greenRadioButton = new System.Windows.Forms.RadioButton();
            this.orangeRadioButton = new System.Windows.Forms.RadioButton();
            this.redRadioButton = new System.Windows.Forms.RadioButton();
            this.blurRadioButton = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.thicknessTrackBar = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.resetRotationButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.yButton2 = new System.Windows.Forms.Button();
            this.xButton1 = new System.Windows.Forms.Button();
            this.zButton2 = new System.Windows.Forms.Button();
            this.zButton1 = new System.Windows.Forms.Button();
            this.yButton1 = new System.Windows.Forms.Button();
            this.xButton2 = new System.Windows.Forms.Button();
            this.textDirectionPanel = new System.Windows.Forms.Panel();
            this.textVertRadioButton = new System.Windows.Forms.RadioButton();
            this.textHorzRadioButton = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.designTileView = new DesignTileView();
            this.fontComboBox = new TelbeRo.Common.Forms.FontComboBoxEx();
            this.previewControl = new TextArt3DPreviewControl();
            this.colorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessTrackBar)).BeginInit();
            this.textDirectionPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox
            // 
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.Name = "textBox";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // lightComboBox
            // 
            this.lightComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lightComboBox.FormattingEnabled = true;
            this.lightComboBox.Items.AddRange(new object[] {
                resources.GetString("lightComboBox.Items"),
                resources.GetString("lightComboBox.Items1"),
                resources.GetString("lightComboBox.Items2"),
                resources.GetString("lightComboBox.Items3"),
                resources.GetString("lightComboBox.Items4"),
                resources.GetString("lightComboBox.Items5")});
            resources.ApplyResources(this.lightComboBox, "lightComboBox");
            this.lightComboBox.Name = "lightComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // colorGroupBox
            // 
            this.colorGroupBox.Controls.Add(this.grayRadioButton);
            this.colorGroupBox.Controls.Add(this.purpleRadioButton);
            this.colorGroupBox.Controls.Add(this.greenRadioButton);
            this.colorGroupBox.Controls.Add(this.orangeRadioButton);
            this.colorGroupBox.Controls.Add(this.redRadioButton);
            this.colorGroupBox.Controls.Add(this.blurRadioButton);
            resources.ApplyResources(this.colorGroupBox, "colorGroupBox");
            this.colorGroupBox.Name = "colorGroupBox";
            this.colorGroupBox.TabStop = false;
            // 
            // grayRadioButton
            // 
            resources.ApplyResources(this.grayRadioButton, "grayRadioButton");
            this.grayRadioButton.Name = "grayRadioButton";
            this.grayRadioButton.TabStop = true;
            this.grayRadioButton.UseVisualStyleBackColor = true;
            // 
            // purpleRadioButton
            // 
            resources.ApplyResources(this.purpleRadioButton, "purpleRadioButton");
            this.purpleRadioButton.Name = "purpleRadioButton";
            this.purpleRadioButton.TabStop = true;
            this.purpleRadioButton.UseVisualStyleBackColor = true;
            // 
            // greenRadioButton
            // 
            resources.ApplyResources(this.greenRadioButton, "greenRadioButton");
            this.greenRadioButton.Name = "greenRadioButton";
            this.greenRadioButton.TabStop = true;
            this.greenRadioButton.UseVisualStyleBackColor = true;
            // 
            // orangeRadioButton
            // 
            resources.ApplyResources(this.orangeRadioButton, "orangeRadioButton");
            this.orangeRadioButton.Name = "orangeRadioButton";
            this.orangeRadioButton.TabStop = true;
            this.orangeRadioButton.UseVisualStyleBackColor = true;
            // 
            // redRadioButton
            // 
            resources.ApplyResources(this.redRadioButton, "redRadioButton");
            this.redRadioButton.Name = "redRadioButton";
            this.redRadioButton.TabStop = true;
            this.redRadioButton.UseVisualStyleBackColor = true;
            // 
            // blurRadioButton
            // 
            resources.ApplyResources(this.blurRadioButton, "blurRadioButton");
            this.blurRadioButton.Name = "blurRadioButton";
            this.blurRadioButton.TabStop = true;
            this.blurRadioButton.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // thicknessTrackBar
            // 
            this.thicknessTrackBar.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.thicknessTrackBar, "thicknessTrackBar");
            this.thicknessTrackBar.Maximum = 151;
            this.thicknessTrackBar.Minimum = 1;
            this.thicknessTrackBar.Name = "thicknessTrackBar";
            this.thicknessTrackBar.TickFrequency = 15;
            this.thicknessTrackBar.Value = 20;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // resetRotationButton
            // 
            resources.ApplyResources(this.resetRotationButton, "resetRotationButton");
            this.resetRotationButton.Name = "resetRotationButton";
            this.resetRotationButton.UseVisualStyleBackColor = true;
            this.resetRotationButton.Click += new System.EventHandler(this.resetRotationButton_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // yButton2
            // 
            resources.ApplyResources(this.yButton2, "yButton2");
            this.yButton2.Name = "yButton2";
            this.yButton2.UseVisualStyleBackColor = true;
            this.yButton2.Click += new System.EventHandler(this.yButton2_Click);
            // 
            // xButton1
            // 
            resources.ApplyResources(this.xButton1, "xButton1");
            this.xButton1.Name = "xButton1";
            this.xButton1.UseVisualStyleBackColor = true;
            this.xButton1.Click += new System.EventHandler(this.xButton1_Click);
            // 
            // zButton2
            // 
            resources.ApplyResources(this.zButton2, "zButton2");
            this.zButton2.Name = "zButton2";
            this.zButton2.UseVisualStyleBackColor = true;
            this.zButton2.Click += new System.EventHandler(this.zButton2_Click);
            // 
            // zButton1
            // 
            resources.ApplyResources(this.zButton1, "zButton1");
            this.zButton1.Name = "zButton1";
            this.zButton1.UseVisualStyleBackColor = true;
            this.zButton1.Click += new System.EventHandler(this.zButton1_Click);
            // 
            // yButton1
            // 
            resources.ApplyResources(this.yButton1, "yButton1");
            this.yButton1.Name = "yButton1";
            this.yButton1.UseVisualStyleBackColor = true;
            this.yButton1.Click += new System.EventHandler(this.yButton1_Click);
            // 
            // xButton2
            // 
            resources.ApplyResources(this.xButton2, "xButton2");
            this.xButton2.Name = "xButton2";
            this.xButton2.UseVisualStyleBackColor = true;
            this.xButton2.Click += new System.EventHandler(this.xButton2_Click);
            // 
            // textDirectionPanel
            // 
            this.textDirectionPanel.Controls.Add(this.textVertRadioButton);
            this.textDirectionPanel.Controls.Add(this.textHorzRadioButton);
            resources.ApplyResources(this.textDirectionPanel, "textDirectionPanel");
            this.textDirectionPanel.Name = "textDirectionPanel";
            // 
            // textVertRadioButton
            // 
            resources.ApplyResources(this.textVertRadioButton, "textVertRadioButton");
            this.textVertRadioButton.Name = "textVertRadioButton";
            this.textVertRadioButton.TabStop = true;
            this.textVertRadioButton.UseVisualStyleBackColor = true;
            // 
            // textHorzRadioButton
            // 
            resources.ApplyResources(this.textHorzRadioButton, "textHorzRadioButton");
            this.textHorzRadioButton.Name = "textHorzRadioButton";
            this.textHorzRadioButton.TabStop = true;
            this.textHorzRadioButton.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.thicknessTrackBar);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // designTileView
            // 
            resources.ApplyResources(this.designTileView, "designTileView");
            this.designTileView.BackColor = System.Drawing.SystemColors.Window;
            this.designTileView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.designTileView.ItemInterval = new System.Drawing.Size(4, 4);
            this.designTileView.Name = "designTileView";
            this.designTileView.ViewPadding = new System.Drawing.Size(4, 4);
            // 
            // fontComboBox
            // 
            this.fontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.fontComboBox.DropDownHeight = 360;
            this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontComboBox.DropDownWidth = 300;
            this.fontComboBox.FormattingEnabled = true;
            this.fontComboBox.HistoryKey = "3DTextArt";
            resources.ApplyResources(this.fontComboBox, "fontComboBox");
            this.fontComboBox.Name = "fontComboBox";
            // 
            // previewControl
            // 
            resources.ApplyResources(this.previewControl, "previewControl");
            this.previewControl.BackColor = System.Drawing.Color.White;
            this.previewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewControl.Name = "previewControl";
            // 
            // TextArt3DForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.designTileView);
            this.Controls.Add(this.textDirectionPanel);
            this.Controls.Add(this.colorGroupBox);
            this.Controls.Add(this.fontComboBox);
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lightComboBox);
            this.Controls.Add(this.xButton2);
            this.Controls.Add(this.yButton1);
            this.Controls.Add(this.zButton1);
            this.Controls.Add(this.zButton2);
            this.Controls.Add(this.xButton1);
            this.Controls.Add(this.yButton2);
            this.Controls.Add(this.resetRotationButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextArt3DForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TextArt3DForm_Load);
            this.colorGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thicknessTrackBar)).EndInit();
            this.textDirectionPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox lightComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TextArt3DPreviewControl previewControl;
        private TelbeRo.Common.Forms.FontComboBoxEx fontComboBox;
        private System.Windows.Forms.GroupBox colorGroupBox;
        private System.Windows.Forms.RadioButton blurRadioButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar thicknessTrackBar;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button resetRotationButton;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button yButton2;
        private System.Windows.Forms.Button xButton1;
        private System.Windows.Forms.Button zButton2;
        private System.Windows.Forms.Button zButton1;
        private System.Windows.Forms.Button yButton1;
        private System.Windows.Forms.Button xButton2;
        private System.Windows.Forms.Panel textDirectionPanel;
        private System.Windows.Forms.RadioButton textVertRadioButton;
        private System.Windows.Forms.RadioButton textHorzRadioButton;
        private System.Windows.Forms.RadioButton grayRadioButton;
        private System.Windows.Forms.RadioButton purpleRadioButton;
        private System.Windows.Forms.RadioButton greenRadioButton;
        private System.Windows.Forms.RadioButton orangeRadioButton;
        private System.Windows.Forms.RadioButton redRadioButton;
        private System.Windows.Forms.Label label10;
        private DesignTileView designTileView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
