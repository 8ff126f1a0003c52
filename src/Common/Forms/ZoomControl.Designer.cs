namespace TelbeRo.Common.Forms
{
    partial class ZoomControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ZoomControl ) );
            this.zoomTrackBar = new System.Windows.Forms.TrackBar();
            this.autoZoomCheckBox = new System.Windows.Forms.CheckBox();
            this.canvas = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ( (System.ComponentModel.ISupportInitialize)( this.zoomTrackBar ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // zoomTrackBar
            // 
            resources.ApplyResources( this.zoomTrackBar, "zoomTrackBar" );
            this.zoomTrackBar.Maximum = 180;
            this.zoomTrackBar.Minimum = 20;
            this.zoomTrackBar.Name = "zoomTrackBar";
            this.zoomTrackBar.TickFrequency = 10;
            this.zoomTrackBar.Value = 100;
            this.zoomTrackBar.Scroll += new System.EventHandler( this.zoomTrackBar_Scroll );
            // 
            // autoZoomCheckBox
            // 
            resources.ApplyResources( this.autoZoomCheckBox, "autoZoomCheckBox" );
            this.autoZoomCheckBox.Name = "autoZoomCheckBox";
            this.autoZoomCheckBox.UseVisualStyleBackColor = true;
            this.autoZoomCheckBox.CheckedChanged += new System.EventHandler( this.autoZoomCheckBox_CheckedChanged );
            // 
            // canvas
            // 
            resources.ApplyResources( this.canvas, "canvas" );
            this.canvas.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.canvas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.canvas.Name = "canvas";
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler( this.canvas_Paint );
            this.canvas.MouseDown += new System.Windows.Forms.MouseEventHandler( this.canvas_MouseDown );
            this.canvas.MouseMove += new System.Windows.Forms.MouseEventHandler( this.canvas_MouseMove );
            // 
            // pictureBox2
            // 
            resources.ApplyResources( this.pictureBox2, "pictureBox2" );
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ZoomControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.canvas );
            this.Controls.Add( this.autoZoomCheckBox );
            this.Controls.Add( this.pictureBox2 );
            this.Controls.Add( this.pictureBox1 );
            this.Controls.Add( this.zoomTrackBar );
            this.Name = "ZoomControl";
            ( (System.ComponentModel.ISupportInitialize)( this.zoomTrackBar ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar zoomTrackBar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox autoZoomCheckBox;
        private System.Windows.Forms.Panel canvas;
    }
}
