using TelbeRo.Common.Forms;

namespace TelbeRo.Cube.Common.Graph.Pages {
	partial class SelectGraphPage {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectGraphPage));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.barRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.compositRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.radarRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.bandRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.histogramRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.stackRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.lineRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.pieRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.tableRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.pictureRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			this.populationPyramidRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// barRadioBtn
			// 
			this.barRadioBtn.CheckedDisableImage = null;
			this.barRadioBtn.CheckedDownImage = null;
			this.barRadioBtn.CheckedOverImage = null;
			this.barRadioBtn.CheckedUpImage = null;
			this.barRadioBtn.DisableImage = null;
			this.barRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barRadioBtn.DownImage")));
			resources.ApplyResources(this.barRadioBtn, "barRadioBtn");
			this.barRadioBtn.Name = "barRadioBtn";
			this.barRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barRadioBtn.OverImage")));
			this.barRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barRadioBtn.UpImage")));
			this.barRadioBtn.UseVisualStyleBackColor = true;
			// 
			// compositRadioBtn
			// 
			this.compositRadioBtn.CheckedDisableImage = null;
			this.compositRadioBtn.CheckedDownImage = null;
			this.compositRadioBtn.CheckedOverImage = null;
			this.compositRadioBtn.CheckedUpImage = null;
			this.compositRadioBtn.DisableImage = null;
			this.compositRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("compositRadioBtn.DownImage")));
			resources.ApplyResources(this.compositRadioBtn, "compositRadioBtn");
			this.compositRadioBtn.Name = "compositRadioBtn";
			this.compositRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("compositRadioBtn.OverImage")));
			this.compositRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("compositRadioBtn.UpImage")));
			this.compositRadioBtn.UseVisualStyleBackColor = true;
			// 
			// radarRadioBtn
			// 
			this.radarRadioBtn.CheckedDisableImage = null;
			this.radarRadioBtn.CheckedDownImage = null;
			this.radarRadioBtn.CheckedOverImage = null;
			this.radarRadioBtn.CheckedUpImage = null;
			this.radarRadioBtn.DisableImage = null;
			this.radarRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("radarRadioBtn.DownImage")));
			resources.ApplyResources(this.radarRadioBtn, "radarRadioBtn");
			this.radarRadioBtn.Name = "radarRadioBtn";
			this.radarRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("radarRadioBtn.OverImage")));
			this.radarRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("radarRadioBtn.UpImage")));
			this.radarRadioBtn.UseVisualStyleBackColor = true;
			// 
			// bandRadioBtn
			// 
			this.bandRadioBtn.CheckedDisableImage = null;
			this.bandRadioBtn.CheckedDownImage = null;
			this.bandRadioBtn.CheckedOverImage = null;
			this.bandRadioBtn.CheckedUpImage = null;
			this.bandRadioBtn.DisableImage = null;
			this.bandRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("bandRadioBtn.DownImage")));
			resources.ApplyResources(this.bandRadioBtn, "bandRadioBtn");
			this.bandRadioBtn.Name = "bandRadioBtn";
			this.bandRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("bandRadioBtn.OverImage")));
			this.bandRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("bandRadioBtn.UpImage")));
			this.bandRadioBtn.UseVisualStyleBackColor = true;
			// 
			// histogramRadioBtn
			// 
			this.histogramRadioBtn.CheckedDisableImage = null;
			this.histogramRadioBtn.CheckedDownImage = null;
			this.histogramRadioBtn.CheckedOverImage = null;
			this.histogramRadioBtn.CheckedUpImage = null;
			this.histogramRadioBtn.DisableImage = null;
			this.histogramRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("histogramRadioBtn.DownImage")));
			resources.ApplyResources(this.histogramRadioBtn, "histogramRadioBtn");
			this.histogramRadioBtn.Name = "histogramRadioBtn";
			this.histogramRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("histogramRadioBtn.OverImage")));
			this.histogramRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("histogramRadioBtn.UpImage")));
			this.histogramRadioBtn.UseVisualStyleBackColor = true;
			// 
			// stackRadioBtn
			// 
			this.stackRadioBtn.CheckedDisableImage = null;
			this.stackRadioBtn.CheckedDownImage = null;
			this.stackRadioBtn.CheckedOverImage = null;
			this.stackRadioBtn.CheckedUpImage = null;
			this.stackRadioBtn.DisableImage = null;
			this.stackRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("stackRadioBtn.DownImage")));
			resources.ApplyResources(this.stackRadioBtn, "stackRadioBtn");
			this.stackRadioBtn.Name = "stackRadioBtn";
			this.stackRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("stackRadioBtn.OverImage")));
			this.stackRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("stackRadioBtn.UpImage")));
			this.stackRadioBtn.UseVisualStyleBackColor = true;
			// 
			// lineRadioBtn
			// 
			this.lineRadioBtn.CheckedDisableImage = null;
			this.lineRadioBtn.CheckedDownImage = null;
			this.lineRadioBtn.CheckedOverImage = null;
			this.lineRadioBtn.CheckedUpImage = null;
			this.lineRadioBtn.DisableImage = null;
			this.lineRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineRadioBtn.DownImage")));
			resources.ApplyResources(this.lineRadioBtn, "lineRadioBtn");
			this.lineRadioBtn.Name = "lineRadioBtn";
			this.lineRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineRadioBtn.OverImage")));
			this.lineRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineRadioBtn.UpImage")));
			this.lineRadioBtn.UseVisualStyleBackColor = true;
			// 
			// pieRadioBtn
			// 
			this.pieRadioBtn.CheckedDisableImage = null;
			this.pieRadioBtn.CheckedDownImage = null;
			this.pieRadioBtn.CheckedOverImage = null;
			this.pieRadioBtn.CheckedUpImage = null;
			this.pieRadioBtn.DisableImage = null;
			this.pieRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("pieRadioBtn.DownImage")));
			resources.ApplyResources(this.pieRadioBtn, "pieRadioBtn");
			this.pieRadioBtn.Name = "pieRadioBtn";
			this.pieRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("pieRadioBtn.OverImage")));
			this.pieRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("pieRadioBtn.UpImage")));
			this.pieRadioBtn.UseVisualStyleBackColor = true;
			// 
			// tableRadioBtn
			// 
			this.tableRadioBtn.CheckedDisableImage = null;
			this.tableRadioBtn.CheckedDownImage = null;
			this.tableRadioBtn.CheckedOverImage = null;
			this.tableRadioBtn.CheckedUpImage = null;
			this.tableRadioBtn.DisableImage = null;
			this.tableRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("tableRadioBtn.DownImage")));
			resources.ApplyResources(this.tableRadioBtn, "tableRadioBtn");
			this.tableRadioBtn.Name = "tableRadioBtn";
			this.tableRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("tableRadioBtn.OverImage")));
			this.tableRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("tableRadioBtn.UpImage")));
			this.tableRadioBtn.UseVisualStyleBackColor = true;
			// 
			// pictureRadioBtn
			// 
			this.pictureRadioBtn.CheckedDisableImage = null;
			this.pictureRadioBtn.CheckedDownImage = null;
			this.pictureRadioBtn.CheckedOverImage = null;
			this.pictureRadioBtn.CheckedUpImage = null;
			this.pictureRadioBtn.DisableImage = null;
			this.pictureRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("pictureRadioBtn.DownImage")));
			resources.ApplyResources(this.pictureRadioBtn, "pictureRadioBtn");
			this.pictureRadioBtn.Name = "pictureRadioBtn";
			this.pictureRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("pictureRadioBtn.OverImage")));
			this.pictureRadioBtn.Tag = "";
			this.pictureRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("pictureRadioBtn.UpImage")));
			this.pictureRadioBtn.UseVisualStyleBackColor = true;
			// 
			// populationPyramidRadioBtn
			// 
			this.populationPyramidRadioBtn.CheckedDisableImage = null;
			this.populationPyramidRadioBtn.CheckedDownImage = null;
			this.populationPyramidRadioBtn.CheckedOverImage = null;
			this.populationPyramidRadioBtn.CheckedUpImage = null;
			this.populationPyramidRadioBtn.DisableImage = null;
			this.populationPyramidRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("populationPyramidRadioBtn.DownImage")));
			resources.ApplyResources(this.populationPyramidRadioBtn, "populationPyramidRadioBtn");
			this.populationPyramidRadioBtn.Name = "populationPyramidRadioBtn";
			this.populationPyramidRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("populationPyramidRadioBtn.OverImage")));
			this.populationPyramidRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("populationPyramidRadioBtn.UpImage")));
			this.populationPyramidRadioBtn.UseVisualStyleBackColor = true;
			// 
			// SelectGraphPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.populationPyramidRadioBtn);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.barRadioBtn);
			this.Controls.Add(this.compositRadioBtn);
			this.Controls.Add(this.radarRadioBtn);
			this.Controls.Add(this.bandRadioBtn);
			this.Controls.Add(this.histogramRadioBtn);
			this.Controls.Add(this.stackRadioBtn);
			this.Controls.Add(this.lineRadioBtn);
			this.Controls.Add(this.pieRadioBtn);
			this.Controls.Add(this.tableRadioBtn);
			this.Controls.Add(this.pictureRadioBtn);
			this.Name = "SelectGraphPage";
			this.Load += new System.EventHandler(this.SelectGraphPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion 

		private System.Windows.Forms.PictureBox pictureBox1;
		private RadioImageButton barRadioBtn;
		private RadioImageButton compositRadioBtn;
		private RadioImageButton radarRadioBtn;
		private RadioImageButton bandRadioBtn;
		private RadioImageButton histogramRadioBtn;
		private RadioImageButton stackRadioBtn;
		private RadioImageButton lineRadioBtn;
		private RadioImageButton pieRadioBtn;
		private RadioImageButton tableRadioBtn;
		private RadioImageButton pictureRadioBtn;
		private RadioImageButton populationPyramidRadioBtn;
	}
}
