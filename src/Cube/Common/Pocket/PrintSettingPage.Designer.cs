namespace TelbeRo.Cube.Common.Pocket
{
	partial class PrintSettingPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton _1x1RadioBtn;
		private System.Windows.Forms.RadioButton _1x2RadioBtn;
		private System.Windows.Forms.RadioButton _2x4RadioBtn;
		private System.Windows.Forms.RadioButton _3x5RadioBtn;
		private System.Windows.Forms.RadioButton _4x6RadioBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox paperSizeComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label imageHeightLabel;
		private System.Windows.Forms.Label imageWidthLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox typePictureBox;
		private System.Windows.Forms.PictureBox _1x1PictureBox;
		private System.Windows.Forms.PictureBox _1x2PictureBox;
		private System.Windows.Forms.PictureBox _2x4PictureBox;
		private System.Windows.Forms.PictureBox _3x5PictureBox;
		private System.Windows.Forms.PictureBox _4x6PictureBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingPage));
			this._1x1RadioBtn = new System.Windows.Forms.RadioButton();
			this._1x2RadioBtn = new System.Windows.Forms.RadioButton();
			this._2x4RadioBtn = new System.Windows.Forms.RadioButton();
			this._3x5RadioBtn = new System.Windows.Forms.RadioButton();
			this._4x6RadioBtn = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.paperSizeComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.imageHeightLabel = new System.Windows.Forms.Label();
			this.imageWidthLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.typePictureBox = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._1x1PictureBox = new System.Windows.Forms.PictureBox();
			this._1x2PictureBox = new System.Windows.Forms.PictureBox();
			this._2x4PictureBox = new System.Windows.Forms.PictureBox();
			this._3x5PictureBox = new System.Windows.Forms.PictureBox();
			this._4x6PictureBox = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.typePictureBox)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._1x1PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._1x2PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._2x4PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._3x5PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._4x6PictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _1x1RadioBtn
			// 
			resources.ApplyResources(this._1x1RadioBtn, "_1x1RadioBtn");
			this._1x1RadioBtn.Name = "_1x1RadioBtn";
			this._1x1RadioBtn.TabStop = true;
			this._1x1RadioBtn.UseVisualStyleBackColor = true;
			this._1x1RadioBtn.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
			// 
			// _1x2RadioBtn
			// 
			resources.ApplyResources(this._1x2RadioBtn, "_1x2RadioBtn");
			this._1x2RadioBtn.Name = "_1x2RadioBtn";
			this._1x2RadioBtn.TabStop = true;
			this._1x2RadioBtn.UseVisualStyleBackColor = true;
			this._1x2RadioBtn.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
			// 
			// _2x4RadioBtn
			// 
			resources.ApplyResources(this._2x4RadioBtn, "_2x4RadioBtn");
			this._2x4RadioBtn.Name = "_2x4RadioBtn";
			this._2x4RadioBtn.TabStop = true;
			this._2x4RadioBtn.UseVisualStyleBackColor = true;
			this._2x4RadioBtn.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
			// 
			// _3x5RadioBtn
			// 
			resources.ApplyResources(this._3x5RadioBtn, "_3x5RadioBtn");
			this._3x5RadioBtn.Name = "_3x5RadioBtn";
			this._3x5RadioBtn.TabStop = true;
			this._3x5RadioBtn.UseVisualStyleBackColor = true;
			this._3x5RadioBtn.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
			// 
			// _4x6RadioBtn
			// 
			resources.ApplyResources(this._4x6RadioBtn, "_4x6RadioBtn");
			this._4x6RadioBtn.Name = "_4x6RadioBtn";
			this._4x6RadioBtn.TabStop = true;
			this._4x6RadioBtn.UseVisualStyleBackColor = true;
			this._4x6RadioBtn.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// paperSizeComboBox
			// 
			resources.ApplyResources(this.paperSizeComboBox, "paperSizeComboBox");
			this.paperSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paperSizeComboBox.FormattingEnabled = true;
			this.paperSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("paperSizeComboBox.Items"),
            resources.GetString("paperSizeComboBox.Items1"),
            resources.GetString("paperSizeComboBox.Items2")});
			this.paperSizeComboBox.Name = "paperSizeComboBox";
			this.paperSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.paperSizeComboBox_SelectedIndexChanged);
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
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// imageHeightLabel
			// 
			resources.ApplyResources(this.imageHeightLabel, "imageHeightLabel");
			this.imageHeightLabel.BackColor = System.Drawing.SystemColors.Control;
			this.imageHeightLabel.Name = "imageHeightLabel";
			// 
			// imageWidthLabel
			// 
			resources.ApplyResources(this.imageWidthLabel, "imageWidthLabel");
			this.imageWidthLabel.BackColor = System.Drawing.SystemColors.Control;
			this.imageWidthLabel.Name = "imageWidthLabel";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.typePictureBox);
			this.groupBox1.Controls.Add(this._4x6RadioBtn);
			this.groupBox1.Controls.Add(this._1x1RadioBtn);
			this.groupBox1.Controls.Add(this._1x2RadioBtn);
			this.groupBox1.Controls.Add(this._2x4RadioBtn);
			this.groupBox1.Controls.Add(this._3x5RadioBtn);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// typePictureBox
			// 
			resources.ApplyResources(this.typePictureBox, "typePictureBox");
			this.typePictureBox.BackColor = System.Drawing.Color.White;
			this.typePictureBox.Name = "typePictureBox";
			this.typePictureBox.TabStop = false;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.imageHeightLabel);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.imageWidthLabel);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// _1x1PictureBox
			// 
			resources.ApplyResources(this._1x1PictureBox, "_1x1PictureBox");
			this._1x1PictureBox.Name = "_1x1PictureBox";
			this._1x1PictureBox.TabStop = false;
			// 
			// _1x2PictureBox
			// 
			resources.ApplyResources(this._1x2PictureBox, "_1x2PictureBox");
			this._1x2PictureBox.Name = "_1x2PictureBox";
			this._1x2PictureBox.TabStop = false;
			// 
			// _2x4PictureBox
			// 
			resources.ApplyResources(this._2x4PictureBox, "_2x4PictureBox");
			this._2x4PictureBox.Name = "_2x4PictureBox";
			this._2x4PictureBox.TabStop = false;
			// 
			// _3x5PictureBox
			// 
			resources.ApplyResources(this._3x5PictureBox, "_3x5PictureBox");
			this._3x5PictureBox.Name = "_3x5PictureBox";
			this._3x5PictureBox.TabStop = false;
			// 
			// _4x6PictureBox
			// 
			resources.ApplyResources(this._4x6PictureBox, "_4x6PictureBox");
			this._4x6PictureBox.Name = "_4x6PictureBox";
			this._4x6PictureBox.TabStop = false;
			// 
			// PrintSettingPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this._4x6PictureBox);
			this.Controls.Add(this._3x5PictureBox);
			this.Controls.Add(this._2x4PictureBox);
			this.Controls.Add(this._1x2PictureBox);
			this.Controls.Add(this._1x1PictureBox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.paperSizeComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "PrintSettingPage";
			this.Load += new System.EventHandler(this.PrintSettingPage_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.typePictureBox)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._1x1PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._1x2PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._2x4PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._3x5PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._4x6PictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
