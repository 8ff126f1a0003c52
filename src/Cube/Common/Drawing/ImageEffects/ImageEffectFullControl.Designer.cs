namespace TelbeRo.Cube.Common.Drawing.ImageEffects
{
	partial class ImageEffectFullControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEffectFullControl));
			this.resetLightnessButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lightnessGroupBox = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.transparencyTrackBar = new System.Windows.Forms.TrackBar();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.contrastTrackBar = new System.Windows.Forms.TrackBar();
			this.lightnessTrackBar = new System.Windows.Forms.TrackBar();
			this.trimmingTileView = new TelbeRo.Cube.Common.Drawing.ImageEffects.TrimmingTileView();
			this.label7 = new System.Windows.Forms.Label();
			this.effectTileView = new TelbeRo.Cube.Common.Drawing.ImageEffects.EffectTileView();
			this.label8 = new System.Windows.Forms.Label();
			this.lightnessGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lightnessTrackBar)).BeginInit();
			this.SuspendLayout();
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
			// lightnessGroupBox
			// 
			this.lightnessGroupBox.Controls.Add(this.label11);
			this.lightnessGroupBox.Controls.Add(this.label10);
			this.lightnessGroupBox.Controls.Add(this.transparencyTrackBar);
			this.lightnessGroupBox.Controls.Add(this.label9);
			this.lightnessGroupBox.Controls.Add(this.label6);
			this.lightnessGroupBox.Controls.Add(this.label1);
			this.lightnessGroupBox.Controls.Add(this.resetLightnessButton);
			this.lightnessGroupBox.Controls.Add(this.label5);
			this.lightnessGroupBox.Controls.Add(this.label3);
			this.lightnessGroupBox.Controls.Add(this.label4);
			this.lightnessGroupBox.Controls.Add(this.label2);
			this.lightnessGroupBox.Controls.Add(this.contrastTrackBar);
			this.lightnessGroupBox.Controls.Add(this.lightnessTrackBar);
			resources.ApplyResources(this.lightnessGroupBox, "lightnessGroupBox");
			this.lightnessGroupBox.Name = "lightnessGroupBox";
			this.lightnessGroupBox.TabStop = false;
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// transparencyTrackBar
			// 
			resources.ApplyResources(this.transparencyTrackBar, "transparencyTrackBar");
			this.transparencyTrackBar.Maximum = 100;
			this.transparencyTrackBar.Name = "transparencyTrackBar";
			this.transparencyTrackBar.TabStop = false;
			this.transparencyTrackBar.TickFrequency = 10;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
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
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// contrastTrackBar
			// 
			resources.ApplyResources(this.contrastTrackBar, "contrastTrackBar");
			this.contrastTrackBar.Maximum = 125;
			this.contrastTrackBar.Minimum = -125;
			this.contrastTrackBar.Name = "contrastTrackBar";
			this.contrastTrackBar.TabStop = false;
			this.contrastTrackBar.TickFrequency = 25;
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
			this.trimmingTileView.LiteMode = false;
			this.trimmingTileView.Name = "trimmingTileView";
			this.trimmingTileView.ViewPadding = new System.Drawing.Size(4, 4);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// effectTileView
			// 
			resources.ApplyResources(this.effectTileView, "effectTileView");
			this.effectTileView.BackColor = System.Drawing.Color.White;
			this.effectTileView.ItemInterval = new System.Drawing.Size(4, 4);
			this.effectTileView.LiteMode = false;
			this.effectTileView.Name = "effectTileView";
			this.effectTileView.ViewPadding = new System.Drawing.Size(4, 4);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// ImageEffectFullControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label8);
			this.Controls.Add(this.effectTileView);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.trimmingTileView);
			this.Controls.Add(this.lightnessGroupBox);
			this.Name = "ImageEffectFullControl";
			this.Load += new System.EventHandler(this.ImageEffectFullControl_Load);
			this.lightnessGroupBox.ResumeLayout(false);
			this.lightnessGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.transparencyTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lightnessTrackBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button resetLightnessButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox lightnessGroupBox;
		private System.Windows.Forms.TrackBar lightnessTrackBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TrackBar contrastTrackBar;
		private TrimmingTileView trimmingTileView;
		private System.Windows.Forms.Label label7;
		private EffectTileView effectTileView;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TrackBar transparencyTrackBar;
	}
}
