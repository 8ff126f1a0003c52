/*
 * A one-row user control that pairs a label with a checkbox. Callers set the label text through
 * LabelName and reach the checkbox through CheckBoxCtrl. They may also pass a CheckedChanged
 * handler to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Pocket
{
    public class CheckBoxPanel : UserControl
    {
        // 定義 //
        #region UI 定義

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;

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
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ラベル名：";
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(112, 2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 16);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // CheckBoxPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Name = "CheckBoxPanel";
            this.Size = new System.Drawing.Size(568, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        // プロパティ //
        internal CheckBox CheckBoxCtrl
        {
            get
            {
                return checkBox1;
            }
        }

        internal string LabelName
        {
            get
            {
                return label1.Text;
            }

            set
            {
                label1.Text = value;
            }
        }

        // コンストラクタ //
        public CheckBoxPanel(EventHandler checkedChangedEH = null)
        {
            InitializeComponent();

            // The handler is attached after InitializeComponent because checkBox1 is null until
            // then. A null argument attaches nothing.
            if (checkedChangedEH != null)
            {
                checkBox1.CheckedChanged += checkedChangedEH;
            }
        }
    }
}
