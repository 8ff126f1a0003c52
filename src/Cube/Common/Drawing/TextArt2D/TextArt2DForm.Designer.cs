using System;
using System.Windows.Forms;
using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
    partial class TextArt2DForm : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextArt2DForm));
            this.textDirectionPanel = new System.Windows.Forms.Panel();
            this.textVertRadioButton = new System.Windows.Forms.RadioButton();
            this.textHorzRadioButton = new System.Windows.Forms.RadioButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.boldCheckBox = new System.Windows.Forms.CheckBox();
            this.italicCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.designTileView = new DesignTileView();
            this.fontComboBox = new TelbeRo.Common.Forms.FontComboBoxEx();
            this.textDirectionPanel.SuspendLayout();
            this.SuspendLayout();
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
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.Name = "textBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // previewPanel
            // 
            this.previewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.previewPanel, "previewPanel");
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPanel_Paint);
            // 
            // boldCheckBox
            // 
            resources.ApplyResources(this.boldCheckBox, "boldCheckBox");
            this.boldCheckBox.Name = "boldCheckBox";
            this.boldCheckBox.UseVisualStyleBackColor = true;
            // 
            // italicCheckBox
            // 
            resources.ApplyResources(this.italicCheckBox, "italicCheckBox");
            this.italicCheckBox.Name = "italicCheckBox";
            this.italicCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            this.fontComboBox.HistoryKey = "2DTextArt";
            resources.ApplyResources(this.fontComboBox, "fontComboBox");
            this.fontComboBox.Name = "fontComboBox";
            // 
            // TextArt2DForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.designTileView);
            this.Controls.Add(this.italicCheckBox);
            this.Controls.Add(this.boldCheckBox);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textDirectionPanel);
            this.Controls.Add(this.fontComboBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextArt2DForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.textDirectionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel textDirectionPanel;
        private System.Windows.Forms.RadioButton textVertRadioButton;
        private System.Windows.Forms.RadioButton textHorzRadioButton;
        private FontComboBoxEx fontComboBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.CheckBox boldCheckBox;
        private System.Windows.Forms.CheckBox italicCheckBox;
        private DesignTileView designTileView;
        private System.Windows.Forms.Label label2;
    }
}
