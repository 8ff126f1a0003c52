namespace TelbeRo.Cube.Common.Graph.Pages
{
    partial class SetBasePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetBasePage));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.basePanel = new System.Windows.Forms.Panel();
            this.graphDirectionPanel = new System.Windows.Forms.Panel();
            this.horzRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.vertRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.threeDimensionPanel = new System.Windows.Forms.Panel();
            this.dontRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.doRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.graphPreviewWnd = new GraphPreviewWnd();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.basePanel.SuspendLayout();
            this.graphDirectionPanel.SuspendLayout();
            this.threeDimensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // basePanel
            // 
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackColor = System.Drawing.Color.LightGray;
            this.basePanel.Controls.Add(this.graphDirectionPanel);
            this.basePanel.Controls.Add(this.threeDimensionPanel);
            this.basePanel.Name = "basePanel";
            // 
            // graphDirectionPanel
            // 
            resources.ApplyResources(this.graphDirectionPanel, "graphDirectionPanel");
            this.graphDirectionPanel.BackColor = System.Drawing.Color.White;
            this.graphDirectionPanel.Controls.Add(this.horzRadioBtn);
            this.graphDirectionPanel.Controls.Add(this.vertRadioBtn);
            this.graphDirectionPanel.Name = "graphDirectionPanel";
            // 
            // horzRadioBtn
            // 
            resources.ApplyResources(this.horzRadioBtn, "horzRadioBtn");
            this.horzRadioBtn.CheckedDisableImage = null;
            this.horzRadioBtn.CheckedDownImage = null;
            this.horzRadioBtn.CheckedOverImage = null;
            this.horzRadioBtn.CheckedUpImage = null;
            this.horzRadioBtn.DisableImage = null;
            this.horzRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("horzRadioBtn.DownImage")));
            this.horzRadioBtn.Name = "horzRadioBtn";
            this.horzRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("horzRadioBtn.OverImage")));
            this.horzRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("horzRadioBtn.UpImage")));
            this.horzRadioBtn.UseVisualStyleBackColor = true;
            this.horzRadioBtn.CheckedChanged += new System.EventHandler(this.horzRadioBtn_CheckedChanged);
            // 
            // vertRadioBtn
            // 
            resources.ApplyResources(this.vertRadioBtn, "vertRadioBtn");
            this.vertRadioBtn.CheckedDisableImage = null;
            this.vertRadioBtn.CheckedDownImage = null;
            this.vertRadioBtn.CheckedOverImage = null;
            this.vertRadioBtn.CheckedUpImage = null;
            this.vertRadioBtn.DisableImage = null;
            this.vertRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("vertRadioBtn.DownImage")));
            this.vertRadioBtn.Name = "vertRadioBtn";
            this.vertRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("vertRadioBtn.OverImage")));
            this.vertRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("vertRadioBtn.UpImage")));
            this.vertRadioBtn.UseVisualStyleBackColor = true;
            // 
            // threeDimensionPanel
            // 
            resources.ApplyResources(this.threeDimensionPanel, "threeDimensionPanel");
            this.threeDimensionPanel.BackColor = System.Drawing.Color.White;
            this.threeDimensionPanel.Controls.Add(this.dontRadioBtn);
            this.threeDimensionPanel.Controls.Add(this.doRadioBtn);
            this.threeDimensionPanel.Name = "threeDimensionPanel";
            // 
            // dontRadioBtn
            // 
            resources.ApplyResources(this.dontRadioBtn, "dontRadioBtn");
            this.dontRadioBtn.CheckedDisableImage = null;
            this.dontRadioBtn.CheckedDownImage = null;
            this.dontRadioBtn.CheckedOverImage = null;
            this.dontRadioBtn.CheckedUpImage = null;
            this.dontRadioBtn.DisableImage = null;
            this.dontRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("dontRadioBtn.DownImage")));
            this.dontRadioBtn.Name = "dontRadioBtn";
            this.dontRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("dontRadioBtn.OverImage")));
            this.dontRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("dontRadioBtn.UpImage")));
            this.dontRadioBtn.UseVisualStyleBackColor = true;
            // 
            // doRadioBtn
            // 
            resources.ApplyResources(this.doRadioBtn, "doRadioBtn");
            this.doRadioBtn.CheckedDisableImage = null;
            this.doRadioBtn.CheckedDownImage = null;
            this.doRadioBtn.CheckedOverImage = null;
            this.doRadioBtn.CheckedUpImage = null;
            this.doRadioBtn.DisableImage = null;
            this.doRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("doRadioBtn.DownImage")));
            this.doRadioBtn.Name = "doRadioBtn";
            this.doRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("doRadioBtn.OverImage")));
            this.doRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("doRadioBtn.UpImage")));
            this.doRadioBtn.UseVisualStyleBackColor = true;
            this.doRadioBtn.CheckedChanged += new System.EventHandler(this.doRadioBtn_CheckedChanged);
            // 
            // graphPreviewWnd
            // 
            resources.ApplyResources(this.graphPreviewWnd, "graphPreviewWnd");
            this.graphPreviewWnd.Name = "graphPreviewWnd";
            // 
            // SetBasePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.graphPreviewWnd);
            this.Controls.Add(this.basePanel);
            this.Name = "SetBasePage";
            this.Load += new System.EventHandler(this.SetBasePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.basePanel.ResumeLayout(false);
            this.graphDirectionPanel.ResumeLayout(false);
            this.threeDimensionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel graphDirectionPanel;
        private TelbeRo.Common.Forms.RadioImageButton horzRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton vertRadioBtn;
        private System.Windows.Forms.Panel threeDimensionPanel;
        private TelbeRo.Common.Forms.RadioImageButton dontRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton doRadioBtn;
        private System.Windows.Forms.Panel basePanel;
        private GraphPreviewWnd graphPreviewWnd;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
