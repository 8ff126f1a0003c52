namespace TelbeRo.Cube.Common.Graph.Pages
{
    partial class SetDetailCompositPage
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDetailCompositPage));
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.lineGraphPanel = new System.Windows.Forms.Panel();
            this.lineColorBarPanel = new System.Windows.Forms.Panel();
            this.lineIntervalPanel = new System.Windows.Forms.Panel();
            this.lineIntervalTextPanel = new System.Windows.Forms.Panel();
            this.lineIntervalNumTextBox = new NumericTextBox();
            this.lineManualRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineAutoRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineMinMaxPanel = new System.Windows.Forms.Panel();
            this.lineMinTextPanel = new System.Windows.Forms.Panel();
            this.lineMinNumTextBox = new NumericTextBox();
            this.lineMaxTextPanel = new System.Windows.Forms.Panel();
            this.lineMaxNumTextBox = new NumericTextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lineUnitPanel = new System.Windows.Forms.Panel();
            this.lineUnitTextPanel = new System.Windows.Forms.Panel();
            this.lineUnitTextBox = new EnterLeaveTextBox();
            this.lineUnitAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineUnitDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineColorPanel = new System.Windows.Forms.Panel();
            this.lineColor4RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineColor3RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineColor2RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineColor1RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineFontPanel = new System.Windows.Forms.Panel();
            this.lineFontTextPanel = new System.Windows.Forms.Panel();
            this.lineFontSizeNumTextBox = new NumericTextBox();
            this.lineLargeImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.lineSmallImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.lineMarkerPanel = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.markerPanel = new System.Windows.Forms.Panel();
            this.markerDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.markerAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.linePanel = new System.Windows.Forms.Panel();
            this.lineDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barGraphPanel = new System.Windows.Forms.Panel();
            this.barColorBarPanel = new System.Windows.Forms.Panel();
            this.barIntervalPanel = new System.Windows.Forms.Panel();
            this.barIntervalTextPanel = new System.Windows.Forms.Panel();
            this.barIntervalNumTextBox = new NumericTextBox();
            this.barManualRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barAutoRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barMinMaxPanel = new System.Windows.Forms.Panel();
            this.barMinTextPanel = new System.Windows.Forms.Panel();
            this.barMinNumTextBox = new NumericTextBox();
            this.barMaxTextPanel = new System.Windows.Forms.Panel();
            this.barMaxNumTextBox = new NumericTextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.barFontPanel = new System.Windows.Forms.Panel();
            this.barFontTextPanel = new System.Windows.Forms.Panel();
            this.barFontSizeNumTextBox = new NumericTextBox();
            this.barLargeImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.barSmallImageButton = new TelbeRo.Common.Forms.ImageButton();
            this.barUnitPanel = new System.Windows.Forms.Panel();
            this.barUnitTextPanel = new System.Windows.Forms.Panel();
            this.barUnitTextBox = new EnterLeaveTextBox();
            this.barUnitAttachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barUnitDetachRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barColorPanel = new System.Windows.Forms.Panel();
            this.barColor4RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barColor3RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barColor2RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barColor1RadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barPanel = new System.Windows.Forms.Panel();
            this.thickRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.normalRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.thinRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.lineGraphRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.barGraphRadioBtn = new TelbeRo.Common.Forms.RadioImageButton();
            this.graphPreviewWnd = new TelbeRo.Cube.Common.Graph.GraphPreviewWnd();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.lineGraphPanel.SuspendLayout();
            this.lineIntervalPanel.SuspendLayout();
            this.lineIntervalTextPanel.SuspendLayout();
            this.lineMinMaxPanel.SuspendLayout();
            this.lineMinTextPanel.SuspendLayout();
            this.lineMaxTextPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.lineUnitPanel.SuspendLayout();
            this.lineUnitTextPanel.SuspendLayout();
            this.lineColorPanel.SuspendLayout();
            this.lineFontPanel.SuspendLayout();
            this.lineFontTextPanel.SuspendLayout();
            this.lineMarkerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.markerPanel.SuspendLayout();
            this.linePanel.SuspendLayout();
            this.barGraphPanel.SuspendLayout();
            this.barIntervalPanel.SuspendLayout();
            this.barIntervalTextPanel.SuspendLayout();
            this.barMinMaxPanel.SuspendLayout();
            this.barMinTextPanel.SuspendLayout();
            this.barMaxTextPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.barFontPanel.SuspendLayout();
            this.barFontTextPanel.SuspendLayout();
            this.barUnitPanel.SuspendLayout();
            this.barUnitTextPanel.SuspendLayout();
            this.barColorPanel.SuspendLayout();
            this.barPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // lineGraphPanel
            // 
            this.lineGraphPanel.BackColor = System.Drawing.Color.LightGray;
            this.lineGraphPanel.Controls.Add(this.lineColorBarPanel);
            this.lineGraphPanel.Controls.Add(this.lineIntervalPanel);
            this.lineGraphPanel.Controls.Add(this.lineMinMaxPanel);
            this.lineGraphPanel.Controls.Add(this.lineUnitPanel);
            this.lineGraphPanel.Controls.Add(this.lineColorPanel);
            this.lineGraphPanel.Controls.Add(this.lineFontPanel);
            this.lineGraphPanel.Controls.Add(this.lineMarkerPanel);
            resources.ApplyResources(this.lineGraphPanel, "lineGraphPanel");
            this.lineGraphPanel.Name = "lineGraphPanel";
            // 
            // lineColorBarPanel
            // 
            this.lineColorBarPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(152)))), ((int)(((byte)(252)))));
            resources.ApplyResources(this.lineColorBarPanel, "lineColorBarPanel");
            this.lineColorBarPanel.Name = "lineColorBarPanel";
            // 
            // lineIntervalPanel
            // 
            this.lineIntervalPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineIntervalPanel, "lineIntervalPanel");
            this.lineIntervalPanel.Controls.Add(this.lineIntervalTextPanel);
            this.lineIntervalPanel.Controls.Add(this.lineManualRadioBtn);
            this.lineIntervalPanel.Controls.Add(this.lineAutoRadioBtn);
            this.lineIntervalPanel.Name = "lineIntervalPanel";
            // 
            // lineIntervalTextPanel
            // 
            resources.ApplyResources(this.lineIntervalTextPanel, "lineIntervalTextPanel");
            this.lineIntervalTextPanel.Controls.Add(this.lineIntervalNumTextBox);
            this.lineIntervalTextPanel.Name = "lineIntervalTextPanel";
            // 
            // lineIntervalNumTextBox
            // 
            this.lineIntervalNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lineIntervalNumTextBox, "lineIntervalNumTextBox");
            this.lineIntervalNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.lineIntervalNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lineIntervalNumTextBox.Name = "lineIntervalNumTextBox";
            this.lineIntervalNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.lineIntervalNumTextBox.Leave += new System.EventHandler(this.lineIntervalNumTextBox_Leave);
            // 
            // lineManualRadioBtn
            // 
            this.lineManualRadioBtn.CheckedDisableImage = null;
            this.lineManualRadioBtn.CheckedDownImage = null;
            this.lineManualRadioBtn.CheckedOverImage = null;
            this.lineManualRadioBtn.CheckedUpImage = null;
            this.lineManualRadioBtn.DisableCommonCursor = false;
            this.lineManualRadioBtn.DisableImage = null;
            this.lineManualRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineManualRadioBtn.DownImage")));
            resources.ApplyResources(this.lineManualRadioBtn, "lineManualRadioBtn");
            this.lineManualRadioBtn.Name = "lineManualRadioBtn";
            this.lineManualRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineManualRadioBtn.OverImage")));
            this.lineManualRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineManualRadioBtn.UpImage")));
            this.lineManualRadioBtn.UseVisualStyleBackColor = true;
            this.lineManualRadioBtn.Click += new System.EventHandler(this.lineManualRadioBtn_Click);
            // 
            // lineAutoRadioBtn
            // 
            this.lineAutoRadioBtn.CheckedDisableImage = null;
            this.lineAutoRadioBtn.CheckedDownImage = null;
            this.lineAutoRadioBtn.CheckedOverImage = null;
            this.lineAutoRadioBtn.CheckedUpImage = null;
            this.lineAutoRadioBtn.DisableCommonCursor = false;
            this.lineAutoRadioBtn.DisableImage = null;
            this.lineAutoRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineAutoRadioBtn.DownImage")));
            resources.ApplyResources(this.lineAutoRadioBtn, "lineAutoRadioBtn");
            this.lineAutoRadioBtn.Name = "lineAutoRadioBtn";
            this.lineAutoRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineAutoRadioBtn.OverImage")));
            this.lineAutoRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineAutoRadioBtn.UpImage")));
            this.lineAutoRadioBtn.UseVisualStyleBackColor = true;
            this.lineAutoRadioBtn.Click += new System.EventHandler(this.lineAutoRadioBtn_Click);
            // 
            // lineMinMaxPanel
            // 
            this.lineMinMaxPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineMinMaxPanel, "lineMinMaxPanel");
            this.lineMinMaxPanel.Controls.Add(this.lineMinTextPanel);
            this.lineMinMaxPanel.Controls.Add(this.lineMaxTextPanel);
            this.lineMinMaxPanel.Controls.Add(this.pictureBox4);
            this.lineMinMaxPanel.Controls.Add(this.pictureBox3);
            this.lineMinMaxPanel.Name = "lineMinMaxPanel";
            // 
            // lineMinTextPanel
            // 
            resources.ApplyResources(this.lineMinTextPanel, "lineMinTextPanel");
            this.lineMinTextPanel.Controls.Add(this.lineMinNumTextBox);
            this.lineMinTextPanel.Name = "lineMinTextPanel";
            // 
            // lineMinNumTextBox
            // 
            this.lineMinNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lineMinNumTextBox, "lineMinNumTextBox");
            this.lineMinNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.lineMinNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lineMinNumTextBox.Name = "lineMinNumTextBox";
            this.lineMinNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.lineMinNumTextBox.Leave += new System.EventHandler(this.lineMinNumTextBox_Leave);
            // 
            // lineMaxTextPanel
            // 
            resources.ApplyResources(this.lineMaxTextPanel, "lineMaxTextPanel");
            this.lineMaxTextPanel.Controls.Add(this.lineMaxNumTextBox);
            this.lineMaxTextPanel.Name = "lineMaxTextPanel";
            // 
            // lineMaxNumTextBox
            // 
            this.lineMaxNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lineMaxNumTextBox, "lineMaxNumTextBox");
            this.lineMaxNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.lineMaxNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lineMaxNumTextBox.Name = "lineMaxNumTextBox";
            this.lineMaxNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.lineMaxNumTextBox.Leave += new System.EventHandler(this.lineMaxNumTextBox_Leave);
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lineUnitPanel
            // 
            this.lineUnitPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineUnitPanel, "lineUnitPanel");
            this.lineUnitPanel.Controls.Add(this.lineUnitTextPanel);
            this.lineUnitPanel.Controls.Add(this.lineUnitAttachRadioBtn);
            this.lineUnitPanel.Controls.Add(this.lineUnitDetachRadioBtn);
            this.lineUnitPanel.Name = "lineUnitPanel";
            // 
            // lineUnitTextPanel
            // 
            resources.ApplyResources(this.lineUnitTextPanel, "lineUnitTextPanel");
            this.lineUnitTextPanel.Controls.Add(this.lineUnitTextBox);
            this.lineUnitTextPanel.Name = "lineUnitTextPanel";
            // 
            // lineUnitTextBox
            // 
            this.lineUnitTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lineUnitTextBox, "lineUnitTextBox");
            this.lineUnitTextBox.Name = "lineUnitTextBox";
            this.lineUnitTextBox.Leave += new System.EventHandler(this.lineUnitTextBox_Leave);
            // 
            // lineUnitAttachRadioBtn
            // 
            this.lineUnitAttachRadioBtn.CheckedDisableImage = null;
            this.lineUnitAttachRadioBtn.CheckedDownImage = null;
            this.lineUnitAttachRadioBtn.CheckedOverImage = null;
            this.lineUnitAttachRadioBtn.CheckedUpImage = null;
            this.lineUnitAttachRadioBtn.DisableCommonCursor = false;
            this.lineUnitAttachRadioBtn.DisableImage = null;
            this.lineUnitAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineUnitAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.lineUnitAttachRadioBtn, "lineUnitAttachRadioBtn");
            this.lineUnitAttachRadioBtn.Name = "lineUnitAttachRadioBtn";
            this.lineUnitAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineUnitAttachRadioBtn.OverImage")));
            this.lineUnitAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineUnitAttachRadioBtn.UpImage")));
            this.lineUnitAttachRadioBtn.UseVisualStyleBackColor = true;
            this.lineUnitAttachRadioBtn.Click += new System.EventHandler(this.lineUnitAttachRadioBtn_Click);
            // 
            // lineUnitDetachRadioBtn
            // 
            this.lineUnitDetachRadioBtn.CheckedDisableImage = null;
            this.lineUnitDetachRadioBtn.CheckedDownImage = null;
            this.lineUnitDetachRadioBtn.CheckedOverImage = null;
            this.lineUnitDetachRadioBtn.CheckedUpImage = null;
            this.lineUnitDetachRadioBtn.DisableCommonCursor = false;
            this.lineUnitDetachRadioBtn.DisableImage = null;
            this.lineUnitDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineUnitDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.lineUnitDetachRadioBtn, "lineUnitDetachRadioBtn");
            this.lineUnitDetachRadioBtn.Name = "lineUnitDetachRadioBtn";
            this.lineUnitDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineUnitDetachRadioBtn.OverImage")));
            this.lineUnitDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineUnitDetachRadioBtn.UpImage")));
            this.lineUnitDetachRadioBtn.UseVisualStyleBackColor = true;
            this.lineUnitDetachRadioBtn.Click += new System.EventHandler(this.lineUnitDetachRadioBtn_Click);
            // 
            // lineColorPanel
            // 
            this.lineColorPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineColorPanel, "lineColorPanel");
            this.lineColorPanel.Controls.Add(this.lineColor4RadioBtn);
            this.lineColorPanel.Controls.Add(this.lineColor3RadioBtn);
            this.lineColorPanel.Controls.Add(this.lineColor2RadioBtn);
            this.lineColorPanel.Controls.Add(this.lineColor1RadioBtn);
            this.lineColorPanel.Name = "lineColorPanel";
            // 
            // lineColor4RadioBtn
            // 
            this.lineColor4RadioBtn.CheckedDisableImage = null;
            this.lineColor4RadioBtn.CheckedDownImage = null;
            this.lineColor4RadioBtn.CheckedOverImage = null;
            this.lineColor4RadioBtn.CheckedUpImage = null;
            this.lineColor4RadioBtn.DisableCommonCursor = false;
            this.lineColor4RadioBtn.DisableImage = null;
            this.lineColor4RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineColor4RadioBtn.DownImage")));
            resources.ApplyResources(this.lineColor4RadioBtn, "lineColor4RadioBtn");
            this.lineColor4RadioBtn.Name = "lineColor4RadioBtn";
            this.lineColor4RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineColor4RadioBtn.OverImage")));
            this.lineColor4RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineColor4RadioBtn.UpImage")));
            this.lineColor4RadioBtn.UseVisualStyleBackColor = true;
            this.lineColor4RadioBtn.CheckedChanged += new System.EventHandler(this.lineColor4RadioBtn_CheckedChanged);
            // 
            // lineColor3RadioBtn
            // 
            this.lineColor3RadioBtn.CheckedDisableImage = null;
            this.lineColor3RadioBtn.CheckedDownImage = null;
            this.lineColor3RadioBtn.CheckedOverImage = null;
            this.lineColor3RadioBtn.CheckedUpImage = null;
            this.lineColor3RadioBtn.DisableCommonCursor = false;
            this.lineColor3RadioBtn.DisableImage = null;
            this.lineColor3RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineColor3RadioBtn.DownImage")));
            resources.ApplyResources(this.lineColor3RadioBtn, "lineColor3RadioBtn");
            this.lineColor3RadioBtn.Name = "lineColor3RadioBtn";
            this.lineColor3RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineColor3RadioBtn.OverImage")));
            this.lineColor3RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineColor3RadioBtn.UpImage")));
            this.lineColor3RadioBtn.UseVisualStyleBackColor = true;
            this.lineColor3RadioBtn.CheckedChanged += new System.EventHandler(this.lineColor3RadioBtn_CheckedChanged);
            // 
            // lineColor2RadioBtn
            // 
            this.lineColor2RadioBtn.CheckedDisableImage = null;
            this.lineColor2RadioBtn.CheckedDownImage = null;
            this.lineColor2RadioBtn.CheckedOverImage = null;
            this.lineColor2RadioBtn.CheckedUpImage = null;
            this.lineColor2RadioBtn.DisableCommonCursor = false;
            this.lineColor2RadioBtn.DisableImage = null;
            this.lineColor2RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineColor2RadioBtn.DownImage")));
            resources.ApplyResources(this.lineColor2RadioBtn, "lineColor2RadioBtn");
            this.lineColor2RadioBtn.Name = "lineColor2RadioBtn";
            this.lineColor2RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineColor2RadioBtn.OverImage")));
            this.lineColor2RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineColor2RadioBtn.UpImage")));
            this.lineColor2RadioBtn.UseVisualStyleBackColor = true;
            this.lineColor2RadioBtn.CheckedChanged += new System.EventHandler(this.lineColor2RadioBtn_CheckedChanged);
            // 
            // lineColor1RadioBtn
            // 
            this.lineColor1RadioBtn.CheckedDisableImage = null;
            this.lineColor1RadioBtn.CheckedDownImage = null;
            this.lineColor1RadioBtn.CheckedOverImage = null;
            this.lineColor1RadioBtn.CheckedUpImage = null;
            this.lineColor1RadioBtn.DisableCommonCursor = false;
            this.lineColor1RadioBtn.DisableImage = null;
            this.lineColor1RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineColor1RadioBtn.DownImage")));
            resources.ApplyResources(this.lineColor1RadioBtn, "lineColor1RadioBtn");
            this.lineColor1RadioBtn.Name = "lineColor1RadioBtn";
            this.lineColor1RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineColor1RadioBtn.OverImage")));
            this.lineColor1RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineColor1RadioBtn.UpImage")));
            this.lineColor1RadioBtn.UseVisualStyleBackColor = true;
            this.lineColor1RadioBtn.CheckedChanged += new System.EventHandler(this.lineColor1RadioBtn_CheckedChanged);
            // 
            // lineFontPanel
            // 
            this.lineFontPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineFontPanel, "lineFontPanel");
            this.lineFontPanel.Controls.Add(this.lineFontTextPanel);
            this.lineFontPanel.Controls.Add(this.lineLargeImageButton);
            this.lineFontPanel.Controls.Add(this.lineSmallImageButton);
            this.lineFontPanel.Name = "lineFontPanel";
            // 
            // lineFontTextPanel
            // 
            resources.ApplyResources(this.lineFontTextPanel, "lineFontTextPanel");
            this.lineFontTextPanel.Controls.Add(this.lineFontSizeNumTextBox);
            this.lineFontTextPanel.Name = "lineFontTextPanel";
            // 
            // lineFontSizeNumTextBox
            // 
            this.lineFontSizeNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lineFontSizeNumTextBox, "lineFontSizeNumTextBox");
            this.lineFontSizeNumTextBox.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.lineFontSizeNumTextBox.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lineFontSizeNumTextBox.Name = "lineFontSizeNumTextBox";
            this.lineFontSizeNumTextBox.TextChanged += new System.EventHandler(this.lineFontSizeNumTextBox_TextChanged);
            this.lineFontSizeNumTextBox.Leave += new System.EventHandler(this.lineFontSizeNumTextBox_Leave);
            // 
            // lineLargeImageButton
            // 
            this.lineLargeImageButton.DisableCommonCursor = false;
            this.lineLargeImageButton.DisableImage = null;
            this.lineLargeImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("lineLargeImageButton.DownImage")));
            resources.ApplyResources(this.lineLargeImageButton, "lineLargeImageButton");
            this.lineLargeImageButton.Name = "lineLargeImageButton";
            this.lineLargeImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("lineLargeImageButton.OverImage")));
            this.lineLargeImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("lineLargeImageButton.UpImage")));
            this.lineLargeImageButton.UseVisualStyleBackColor = true;
            this.lineLargeImageButton.Click += new System.EventHandler(this.lineLargeImageButton_Click);
            // 
            // lineSmallImageButton
            // 
            this.lineSmallImageButton.DisableCommonCursor = false;
            this.lineSmallImageButton.DisableImage = null;
            this.lineSmallImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("lineSmallImageButton.DownImage")));
            resources.ApplyResources(this.lineSmallImageButton, "lineSmallImageButton");
            this.lineSmallImageButton.Name = "lineSmallImageButton";
            this.lineSmallImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("lineSmallImageButton.OverImage")));
            this.lineSmallImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("lineSmallImageButton.UpImage")));
            this.lineSmallImageButton.UseVisualStyleBackColor = true;
            this.lineSmallImageButton.Click += new System.EventHandler(this.lineSmallImageButton_Click);
            // 
            // lineMarkerPanel
            // 
            this.lineMarkerPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineMarkerPanel, "lineMarkerPanel");
            this.lineMarkerPanel.Controls.Add(this.pictureBox6);
            this.lineMarkerPanel.Controls.Add(this.pictureBox5);
            this.lineMarkerPanel.Controls.Add(this.markerPanel);
            this.lineMarkerPanel.Controls.Add(this.linePanel);
            this.lineMarkerPanel.Name = "lineMarkerPanel";
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // markerPanel
            // 
            this.markerPanel.Controls.Add(this.markerDetachRadioBtn);
            this.markerPanel.Controls.Add(this.markerAttachRadioBtn);
            resources.ApplyResources(this.markerPanel, "markerPanel");
            this.markerPanel.Name = "markerPanel";
            // 
            // markerDetachRadioBtn
            // 
            this.markerDetachRadioBtn.CheckedDisableImage = null;
            this.markerDetachRadioBtn.CheckedDownImage = null;
            this.markerDetachRadioBtn.CheckedOverImage = null;
            this.markerDetachRadioBtn.CheckedUpImage = null;
            this.markerDetachRadioBtn.DisableCommonCursor = false;
            this.markerDetachRadioBtn.DisableImage = null;
            this.markerDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("markerDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.markerDetachRadioBtn, "markerDetachRadioBtn");
            this.markerDetachRadioBtn.Name = "markerDetachRadioBtn";
            this.markerDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("markerDetachRadioBtn.OverImage")));
            this.markerDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("markerDetachRadioBtn.UpImage")));
            this.markerDetachRadioBtn.UseVisualStyleBackColor = true;
            this.markerDetachRadioBtn.CheckedChanged += new System.EventHandler(this.markerDetachRadioBtn_CheckedChanged);
            // 
            // markerAttachRadioBtn
            // 
            this.markerAttachRadioBtn.CheckedDisableImage = null;
            this.markerAttachRadioBtn.CheckedDownImage = null;
            this.markerAttachRadioBtn.CheckedOverImage = null;
            this.markerAttachRadioBtn.CheckedUpImage = null;
            this.markerAttachRadioBtn.DisableCommonCursor = false;
            this.markerAttachRadioBtn.DisableImage = null;
            this.markerAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("markerAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.markerAttachRadioBtn, "markerAttachRadioBtn");
            this.markerAttachRadioBtn.Name = "markerAttachRadioBtn";
            this.markerAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("markerAttachRadioBtn.OverImage")));
            this.markerAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("markerAttachRadioBtn.UpImage")));
            this.markerAttachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // linePanel
            // 
            this.linePanel.Controls.Add(this.lineDetachRadioBtn);
            this.linePanel.Controls.Add(this.lineAttachRadioBtn);
            resources.ApplyResources(this.linePanel, "linePanel");
            this.linePanel.Name = "linePanel";
            // 
            // lineDetachRadioBtn
            // 
            this.lineDetachRadioBtn.CheckedDisableImage = null;
            this.lineDetachRadioBtn.CheckedDownImage = null;
            this.lineDetachRadioBtn.CheckedOverImage = null;
            this.lineDetachRadioBtn.CheckedUpImage = null;
            this.lineDetachRadioBtn.DisableCommonCursor = false;
            this.lineDetachRadioBtn.DisableImage = null;
            this.lineDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.lineDetachRadioBtn, "lineDetachRadioBtn");
            this.lineDetachRadioBtn.Name = "lineDetachRadioBtn";
            this.lineDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineDetachRadioBtn.OverImage")));
            this.lineDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineDetachRadioBtn.UpImage")));
            this.lineDetachRadioBtn.UseVisualStyleBackColor = true;
            this.lineDetachRadioBtn.CheckedChanged += new System.EventHandler(this.lineDetachRadioBtn_CheckedChanged);
            // 
            // lineAttachRadioBtn
            // 
            this.lineAttachRadioBtn.CheckedDisableImage = null;
            this.lineAttachRadioBtn.CheckedDownImage = null;
            this.lineAttachRadioBtn.CheckedOverImage = null;
            this.lineAttachRadioBtn.CheckedUpImage = null;
            this.lineAttachRadioBtn.DisableCommonCursor = false;
            this.lineAttachRadioBtn.DisableImage = null;
            this.lineAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.lineAttachRadioBtn, "lineAttachRadioBtn");
            this.lineAttachRadioBtn.Name = "lineAttachRadioBtn";
            this.lineAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("lineAttachRadioBtn.OverImage")));
            this.lineAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineAttachRadioBtn.UpImage")));
            this.lineAttachRadioBtn.UseVisualStyleBackColor = true;
            // 
            // barGraphPanel
            // 
            this.barGraphPanel.BackColor = System.Drawing.Color.LightGray;
            this.barGraphPanel.Controls.Add(this.barColorBarPanel);
            this.barGraphPanel.Controls.Add(this.barIntervalPanel);
            this.barGraphPanel.Controls.Add(this.barMinMaxPanel);
            this.barGraphPanel.Controls.Add(this.barFontPanel);
            this.barGraphPanel.Controls.Add(this.barUnitPanel);
            this.barGraphPanel.Controls.Add(this.barColorPanel);
            this.barGraphPanel.Controls.Add(this.barPanel);
            resources.ApplyResources(this.barGraphPanel, "barGraphPanel");
            this.barGraphPanel.Name = "barGraphPanel";
            // 
            // barColorBarPanel
            // 
            this.barColorBarPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(93)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.barColorBarPanel, "barColorBarPanel");
            this.barColorBarPanel.Name = "barColorBarPanel";
            // 
            // barIntervalPanel
            // 
            this.barIntervalPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barIntervalPanel, "barIntervalPanel");
            this.barIntervalPanel.Controls.Add(this.barIntervalTextPanel);
            this.barIntervalPanel.Controls.Add(this.barManualRadioBtn);
            this.barIntervalPanel.Controls.Add(this.barAutoRadioBtn);
            this.barIntervalPanel.Name = "barIntervalPanel";
            // 
            // barIntervalTextPanel
            // 
            resources.ApplyResources(this.barIntervalTextPanel, "barIntervalTextPanel");
            this.barIntervalTextPanel.Controls.Add(this.barIntervalNumTextBox);
            this.barIntervalTextPanel.Name = "barIntervalTextPanel";
            // 
            // barIntervalNumTextBox
            // 
            this.barIntervalNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.barIntervalNumTextBox, "barIntervalNumTextBox");
            this.barIntervalNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.barIntervalNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.barIntervalNumTextBox.Name = "barIntervalNumTextBox";
            this.barIntervalNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.barIntervalNumTextBox.Leave += new System.EventHandler(this.barIntervalNumTextBox_Leave);
            // 
            // barManualRadioBtn
            // 
            this.barManualRadioBtn.CheckedDisableImage = null;
            this.barManualRadioBtn.CheckedDownImage = null;
            this.barManualRadioBtn.CheckedOverImage = null;
            this.barManualRadioBtn.CheckedUpImage = null;
            this.barManualRadioBtn.DisableCommonCursor = false;
            this.barManualRadioBtn.DisableImage = null;
            this.barManualRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barManualRadioBtn.DownImage")));
            resources.ApplyResources(this.barManualRadioBtn, "barManualRadioBtn");
            this.barManualRadioBtn.Name = "barManualRadioBtn";
            this.barManualRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barManualRadioBtn.OverImage")));
            this.barManualRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barManualRadioBtn.UpImage")));
            this.barManualRadioBtn.UseVisualStyleBackColor = true;
            this.barManualRadioBtn.Click += new System.EventHandler(this.barManualRadioBtn_Click);
            // 
            // barAutoRadioBtn
            // 
            this.barAutoRadioBtn.CheckedDisableImage = null;
            this.barAutoRadioBtn.CheckedDownImage = null;
            this.barAutoRadioBtn.CheckedOverImage = null;
            this.barAutoRadioBtn.CheckedUpImage = null;
            this.barAutoRadioBtn.DisableCommonCursor = false;
            this.barAutoRadioBtn.DisableImage = null;
            this.barAutoRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barAutoRadioBtn.DownImage")));
            resources.ApplyResources(this.barAutoRadioBtn, "barAutoRadioBtn");
            this.barAutoRadioBtn.Name = "barAutoRadioBtn";
            this.barAutoRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barAutoRadioBtn.OverImage")));
            this.barAutoRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barAutoRadioBtn.UpImage")));
            this.barAutoRadioBtn.UseVisualStyleBackColor = true;
            this.barAutoRadioBtn.Click += new System.EventHandler(this.barAutoRadioBtn_Click);
            // 
            // barMinMaxPanel
            // 
            this.barMinMaxPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barMinMaxPanel, "barMinMaxPanel");
            this.barMinMaxPanel.Controls.Add(this.barMinTextPanel);
            this.barMinMaxPanel.Controls.Add(this.barMaxTextPanel);
            this.barMinMaxPanel.Controls.Add(this.pictureBox2);
            this.barMinMaxPanel.Controls.Add(this.pictureBox1);
            this.barMinMaxPanel.Name = "barMinMaxPanel";
            // 
            // barMinTextPanel
            // 
            resources.ApplyResources(this.barMinTextPanel, "barMinTextPanel");
            this.barMinTextPanel.Controls.Add(this.barMinNumTextBox);
            this.barMinTextPanel.Name = "barMinTextPanel";
            // 
            // barMinNumTextBox
            // 
            this.barMinNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.barMinNumTextBox, "barMinNumTextBox");
            this.barMinNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.barMinNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.barMinNumTextBox.Name = "barMinNumTextBox";
            this.barMinNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.barMinNumTextBox.Leave += new System.EventHandler(this.barMinNumTextBox_Leave);
            // 
            // barMaxTextPanel
            // 
            resources.ApplyResources(this.barMaxTextPanel, "barMaxTextPanel");
            this.barMaxTextPanel.Controls.Add(this.barMaxNumTextBox);
            this.barMaxTextPanel.Name = "barMaxTextPanel";
            // 
            // barMaxNumTextBox
            // 
            this.barMaxNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.barMaxNumTextBox, "barMaxNumTextBox");
            this.barMaxNumTextBox.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.barMaxNumTextBox.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.barMaxNumTextBox.Name = "barMaxNumTextBox";
            this.barMaxNumTextBox.NumericType = NumericTextBox.NumericTypes.Decimal;
            this.barMaxNumTextBox.Leave += new System.EventHandler(this.barMaxNumTextBox_Leave);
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
            // barFontPanel
            // 
            this.barFontPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barFontPanel, "barFontPanel");
            this.barFontPanel.Controls.Add(this.barFontTextPanel);
            this.barFontPanel.Controls.Add(this.barLargeImageButton);
            this.barFontPanel.Controls.Add(this.barSmallImageButton);
            this.barFontPanel.Name = "barFontPanel";
            // 
            // barFontTextPanel
            // 
            resources.ApplyResources(this.barFontTextPanel, "barFontTextPanel");
            this.barFontTextPanel.Controls.Add(this.barFontSizeNumTextBox);
            this.barFontTextPanel.Name = "barFontTextPanel";
            // 
            // barFontSizeNumTextBox
            // 
            this.barFontSizeNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.barFontSizeNumTextBox, "barFontSizeNumTextBox");
            this.barFontSizeNumTextBox.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.barFontSizeNumTextBox.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barFontSizeNumTextBox.Name = "barFontSizeNumTextBox";
            this.barFontSizeNumTextBox.TextChanged += new System.EventHandler(this.barFontSizeNumTextBox_TextChanged);
            this.barFontSizeNumTextBox.Leave += new System.EventHandler(this.barFontSizeNumTextBox_Leave);
            // 
            // barLargeImageButton
            // 
            this.barLargeImageButton.DisableCommonCursor = false;
            this.barLargeImageButton.DisableImage = null;
            this.barLargeImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("barLargeImageButton.DownImage")));
            resources.ApplyResources(this.barLargeImageButton, "barLargeImageButton");
            this.barLargeImageButton.Name = "barLargeImageButton";
            this.barLargeImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("barLargeImageButton.OverImage")));
            this.barLargeImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("barLargeImageButton.UpImage")));
            this.barLargeImageButton.UseVisualStyleBackColor = true;
            this.barLargeImageButton.Click += new System.EventHandler(this.barLargeImageButton_Click);
            // 
            // barSmallImageButton
            // 
            this.barSmallImageButton.DisableCommonCursor = false;
            this.barSmallImageButton.DisableImage = null;
            this.barSmallImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("barSmallImageButton.DownImage")));
            resources.ApplyResources(this.barSmallImageButton, "barSmallImageButton");
            this.barSmallImageButton.Name = "barSmallImageButton";
            this.barSmallImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("barSmallImageButton.OverImage")));
            this.barSmallImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("barSmallImageButton.UpImage")));
            this.barSmallImageButton.UseVisualStyleBackColor = true;
            this.barSmallImageButton.Click += new System.EventHandler(this.barSmallImageButton_Click);
            // 
            // barUnitPanel
            // 
            this.barUnitPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barUnitPanel, "barUnitPanel");
            this.barUnitPanel.Controls.Add(this.barUnitTextPanel);
            this.barUnitPanel.Controls.Add(this.barUnitAttachRadioBtn);
            this.barUnitPanel.Controls.Add(this.barUnitDetachRadioBtn);
            this.barUnitPanel.Name = "barUnitPanel";
            // 
            // barUnitTextPanel
            // 
            resources.ApplyResources(this.barUnitTextPanel, "barUnitTextPanel");
            this.barUnitTextPanel.Controls.Add(this.barUnitTextBox);
            this.barUnitTextPanel.Name = "barUnitTextPanel";
            // 
            // barUnitTextBox
            // 
            this.barUnitTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.barUnitTextBox, "barUnitTextBox");
            this.barUnitTextBox.Name = "barUnitTextBox";
            this.barUnitTextBox.Leave += new System.EventHandler(this.barUnitTextBox_Leave);
            // 
            // barUnitAttachRadioBtn
            // 
            this.barUnitAttachRadioBtn.CheckedDisableImage = null;
            this.barUnitAttachRadioBtn.CheckedDownImage = null;
            this.barUnitAttachRadioBtn.CheckedOverImage = null;
            this.barUnitAttachRadioBtn.CheckedUpImage = null;
            this.barUnitAttachRadioBtn.DisableCommonCursor = false;
            this.barUnitAttachRadioBtn.DisableImage = null;
            this.barUnitAttachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barUnitAttachRadioBtn.DownImage")));
            resources.ApplyResources(this.barUnitAttachRadioBtn, "barUnitAttachRadioBtn");
            this.barUnitAttachRadioBtn.Name = "barUnitAttachRadioBtn";
            this.barUnitAttachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barUnitAttachRadioBtn.OverImage")));
            this.barUnitAttachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barUnitAttachRadioBtn.UpImage")));
            this.barUnitAttachRadioBtn.UseVisualStyleBackColor = true;
            this.barUnitAttachRadioBtn.Click += new System.EventHandler(this.barUnitAttachRadioBtn_Click);
            // 
            // barUnitDetachRadioBtn
            // 
            this.barUnitDetachRadioBtn.CheckedDisableImage = null;
            this.barUnitDetachRadioBtn.CheckedDownImage = null;
            this.barUnitDetachRadioBtn.CheckedOverImage = null;
            this.barUnitDetachRadioBtn.CheckedUpImage = null;
            this.barUnitDetachRadioBtn.DisableCommonCursor = false;
            this.barUnitDetachRadioBtn.DisableImage = null;
            this.barUnitDetachRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barUnitDetachRadioBtn.DownImage")));
            resources.ApplyResources(this.barUnitDetachRadioBtn, "barUnitDetachRadioBtn");
            this.barUnitDetachRadioBtn.Name = "barUnitDetachRadioBtn";
            this.barUnitDetachRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barUnitDetachRadioBtn.OverImage")));
            this.barUnitDetachRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barUnitDetachRadioBtn.UpImage")));
            this.barUnitDetachRadioBtn.UseVisualStyleBackColor = true;
            this.barUnitDetachRadioBtn.Click += new System.EventHandler(this.barUnitDetachRadioBtn_Click);
            // 
            // barColorPanel
            // 
            this.barColorPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barColorPanel, "barColorPanel");
            this.barColorPanel.Controls.Add(this.barColor4RadioBtn);
            this.barColorPanel.Controls.Add(this.barColor3RadioBtn);
            this.barColorPanel.Controls.Add(this.barColor2RadioBtn);
            this.barColorPanel.Controls.Add(this.barColor1RadioBtn);
            this.barColorPanel.Name = "barColorPanel";
            // 
            // barColor4RadioBtn
            // 
            this.barColor4RadioBtn.CheckedDisableImage = null;
            this.barColor4RadioBtn.CheckedDownImage = null;
            this.barColor4RadioBtn.CheckedOverImage = null;
            this.barColor4RadioBtn.CheckedUpImage = null;
            this.barColor4RadioBtn.DisableCommonCursor = false;
            this.barColor4RadioBtn.DisableImage = null;
            this.barColor4RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barColor4RadioBtn.DownImage")));
            resources.ApplyResources(this.barColor4RadioBtn, "barColor4RadioBtn");
            this.barColor4RadioBtn.Name = "barColor4RadioBtn";
            this.barColor4RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barColor4RadioBtn.OverImage")));
            this.barColor4RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barColor4RadioBtn.UpImage")));
            this.barColor4RadioBtn.UseVisualStyleBackColor = true;
            this.barColor4RadioBtn.CheckedChanged += new System.EventHandler(this.barColor4RadioBtn_CheckedChanged);
            // 
            // barColor3RadioBtn
            // 
            this.barColor3RadioBtn.CheckedDisableImage = null;
            this.barColor3RadioBtn.CheckedDownImage = null;
            this.barColor3RadioBtn.CheckedOverImage = null;
            this.barColor3RadioBtn.CheckedUpImage = null;
            this.barColor3RadioBtn.DisableCommonCursor = false;
            this.barColor3RadioBtn.DisableImage = null;
            this.barColor3RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barColor3RadioBtn.DownImage")));
            resources.ApplyResources(this.barColor3RadioBtn, "barColor3RadioBtn");
            this.barColor3RadioBtn.Name = "barColor3RadioBtn";
            this.barColor3RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barColor3RadioBtn.OverImage")));
            this.barColor3RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barColor3RadioBtn.UpImage")));
            this.barColor3RadioBtn.UseVisualStyleBackColor = true;
            this.barColor3RadioBtn.CheckedChanged += new System.EventHandler(this.barColor3RadioBtn_CheckedChanged);
            // 
            // barColor2RadioBtn
            // 
            this.barColor2RadioBtn.CheckedDisableImage = null;
            this.barColor2RadioBtn.CheckedDownImage = null;
            this.barColor2RadioBtn.CheckedOverImage = null;
            this.barColor2RadioBtn.CheckedUpImage = null;
            this.barColor2RadioBtn.DisableCommonCursor = false;
            this.barColor2RadioBtn.DisableImage = null;
            this.barColor2RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barColor2RadioBtn.DownImage")));
            resources.ApplyResources(this.barColor2RadioBtn, "barColor2RadioBtn");
            this.barColor2RadioBtn.Name = "barColor2RadioBtn";
            this.barColor2RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barColor2RadioBtn.OverImage")));
            this.barColor2RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barColor2RadioBtn.UpImage")));
            this.barColor2RadioBtn.UseVisualStyleBackColor = true;
            this.barColor2RadioBtn.CheckedChanged += new System.EventHandler(this.barColor2RadioBtn_CheckedChanged);
            // 
            // barColor1RadioBtn
            // 
            this.barColor1RadioBtn.CheckedDisableImage = null;
            this.barColor1RadioBtn.CheckedDownImage = null;
            this.barColor1RadioBtn.CheckedOverImage = null;
            this.barColor1RadioBtn.CheckedUpImage = null;
            this.barColor1RadioBtn.DisableCommonCursor = false;
            this.barColor1RadioBtn.DisableImage = null;
            this.barColor1RadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barColor1RadioBtn.DownImage")));
            resources.ApplyResources(this.barColor1RadioBtn, "barColor1RadioBtn");
            this.barColor1RadioBtn.Name = "barColor1RadioBtn";
            this.barColor1RadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("barColor1RadioBtn.OverImage")));
            this.barColor1RadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barColor1RadioBtn.UpImage")));
            this.barColor1RadioBtn.UseVisualStyleBackColor = true;
            this.barColor1RadioBtn.CheckedChanged += new System.EventHandler(this.barColor1RadioBtn_CheckedChanged);
            // 
            // barPanel
            // 
            this.barPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.barPanel, "barPanel");
            this.barPanel.Controls.Add(this.thickRadioBtn);
            this.barPanel.Controls.Add(this.normalRadioBtn);
            this.barPanel.Controls.Add(this.thinRadioBtn);
            this.barPanel.Name = "barPanel";
            // 
            // thickRadioBtn
            // 
            this.thickRadioBtn.CheckedDisableImage = null;
            this.thickRadioBtn.CheckedDownImage = null;
            this.thickRadioBtn.CheckedOverImage = null;
            this.thickRadioBtn.CheckedUpImage = null;
            this.thickRadioBtn.DisableCommonCursor = false;
            this.thickRadioBtn.DisableImage = null;
            this.thickRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.DownImage")));
            resources.ApplyResources(this.thickRadioBtn, "thickRadioBtn");
            this.thickRadioBtn.Name = "thickRadioBtn";
            this.thickRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.OverImage")));
            this.thickRadioBtn.Tag = "3";
            this.thickRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("thickRadioBtn.UpImage")));
            this.thickRadioBtn.UseVisualStyleBackColor = true;
            this.thickRadioBtn.CheckedChanged += new System.EventHandler(this.thickRadioBtn_CheckedChanged);
            // 
            // normalRadioBtn
            // 
            this.normalRadioBtn.CheckedDisableImage = null;
            this.normalRadioBtn.CheckedDownImage = null;
            this.normalRadioBtn.CheckedOverImage = null;
            this.normalRadioBtn.CheckedUpImage = null;
            this.normalRadioBtn.DisableCommonCursor = false;
            this.normalRadioBtn.DisableImage = null;
            this.normalRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.DownImage")));
            resources.ApplyResources(this.normalRadioBtn, "normalRadioBtn");
            this.normalRadioBtn.Name = "normalRadioBtn";
            this.normalRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.OverImage")));
            this.normalRadioBtn.Tag = "2";
            this.normalRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("normalRadioBtn.UpImage")));
            this.normalRadioBtn.UseVisualStyleBackColor = true;
            this.normalRadioBtn.CheckedChanged += new System.EventHandler(this.normalRadioBtn_CheckedChanged);
            // 
            // thinRadioBtn
            // 
            this.thinRadioBtn.CheckedDisableImage = null;
            this.thinRadioBtn.CheckedDownImage = null;
            this.thinRadioBtn.CheckedOverImage = null;
            this.thinRadioBtn.CheckedUpImage = null;
            this.thinRadioBtn.DisableCommonCursor = false;
            this.thinRadioBtn.DisableImage = null;
            this.thinRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.DownImage")));
            resources.ApplyResources(this.thinRadioBtn, "thinRadioBtn");
            this.thinRadioBtn.Name = "thinRadioBtn";
            this.thinRadioBtn.OverImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.OverImage")));
            this.thinRadioBtn.Tag = "1";
            this.thinRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("thinRadioBtn.UpImage")));
            this.thinRadioBtn.UseVisualStyleBackColor = true;
            this.thinRadioBtn.CheckedChanged += new System.EventHandler(this.thinRadioBtn_CheckedChanged);
            // 
            // lineGraphRadioBtn
            // 
            this.lineGraphRadioBtn.Checked = true;
            this.lineGraphRadioBtn.CheckedDisableImage = null;
            this.lineGraphRadioBtn.CheckedDownImage = null;
            this.lineGraphRadioBtn.CheckedOverImage = null;
            this.lineGraphRadioBtn.CheckedUpImage = null;
            this.lineGraphRadioBtn.DisableCommonCursor = false;
            this.lineGraphRadioBtn.DisableImage = null;
            this.lineGraphRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("lineGraphRadioBtn.DownImage")));
            resources.ApplyResources(this.lineGraphRadioBtn, "lineGraphRadioBtn");
            this.lineGraphRadioBtn.Name = "lineGraphRadioBtn";
            this.lineGraphRadioBtn.OverImage = null;
            this.lineGraphRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("lineGraphRadioBtn.UpImage")));
            this.lineGraphRadioBtn.UseVisualStyleBackColor = true;
            this.lineGraphRadioBtn.Click += new System.EventHandler(this.lineGraphRadioBtn_Click);
            // 
            // barGraphRadioBtn
            // 
            this.barGraphRadioBtn.CheckedDisableImage = null;
            this.barGraphRadioBtn.CheckedDownImage = null;
            this.barGraphRadioBtn.CheckedOverImage = null;
            this.barGraphRadioBtn.CheckedUpImage = null;
            this.barGraphRadioBtn.DisableCommonCursor = false;
            this.barGraphRadioBtn.DisableImage = null;
            this.barGraphRadioBtn.DownImage = ((System.Drawing.Image)(resources.GetObject("barGraphRadioBtn.DownImage")));
            resources.ApplyResources(this.barGraphRadioBtn, "barGraphRadioBtn");
            this.barGraphRadioBtn.Name = "barGraphRadioBtn";
            this.barGraphRadioBtn.OverImage = null;
            this.barGraphRadioBtn.UpImage = ((System.Drawing.Image)(resources.GetObject("barGraphRadioBtn.UpImage")));
            this.barGraphRadioBtn.UseVisualStyleBackColor = true;
            this.barGraphRadioBtn.Click += new System.EventHandler(this.barGraphRadioBtn_Click);
            // 
            // graphPreviewWnd
            // 
            resources.ApplyResources(this.graphPreviewWnd, "graphPreviewWnd");
            this.graphPreviewWnd.Name = "graphPreviewWnd";
            // 
            // SetDetailCompositPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.lineGraphPanel);
            this.Controls.Add(this.barGraphPanel);
            this.Controls.Add(this.lineGraphRadioBtn);
            this.Controls.Add(this.barGraphRadioBtn);
            this.Controls.Add(this.graphPreviewWnd);
            this.Name = "SetDetailCompositPage";
            this.Load += new System.EventHandler(this.SetDetailCompositPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.lineGraphPanel.ResumeLayout(false);
            this.lineIntervalPanel.ResumeLayout(false);
            this.lineIntervalTextPanel.ResumeLayout(false);
            this.lineIntervalTextPanel.PerformLayout();
            this.lineMinMaxPanel.ResumeLayout(false);
            this.lineMinMaxPanel.PerformLayout();
            this.lineMinTextPanel.ResumeLayout(false);
            this.lineMinTextPanel.PerformLayout();
            this.lineMaxTextPanel.ResumeLayout(false);
            this.lineMaxTextPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.lineUnitPanel.ResumeLayout(false);
            this.lineUnitTextPanel.ResumeLayout(false);
            this.lineUnitTextPanel.PerformLayout();
            this.lineColorPanel.ResumeLayout(false);
            this.lineFontPanel.ResumeLayout(false);
            this.lineFontTextPanel.ResumeLayout(false);
            this.lineFontTextPanel.PerformLayout();
            this.lineMarkerPanel.ResumeLayout(false);
            this.lineMarkerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.markerPanel.ResumeLayout(false);
            this.linePanel.ResumeLayout(false);
            this.barGraphPanel.ResumeLayout(false);
            this.barIntervalPanel.ResumeLayout(false);
            this.barIntervalTextPanel.ResumeLayout(false);
            this.barIntervalTextPanel.PerformLayout();
            this.barMinMaxPanel.ResumeLayout(false);
            this.barMinMaxPanel.PerformLayout();
            this.barMinTextPanel.ResumeLayout(false);
            this.barMinTextPanel.PerformLayout();
            this.barMaxTextPanel.ResumeLayout(false);
            this.barMaxTextPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.barFontPanel.ResumeLayout(false);
            this.barFontTextPanel.ResumeLayout(false);
            this.barFontTextPanel.PerformLayout();
            this.barUnitPanel.ResumeLayout(false);
            this.barUnitTextPanel.ResumeLayout(false);
            this.barUnitTextPanel.PerformLayout();
            this.barColorPanel.ResumeLayout(false);
            this.barPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TelbeRo.Common.Forms.RadioImageButton barGraphRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton lineGraphRadioBtn;
        private System.Windows.Forms.Panel lineGraphPanel;
        private System.Windows.Forms.Panel lineIntervalPanel;
        private TelbeRo.Common.Forms.RadioImageButton lineManualRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton lineAutoRadioBtn;
        private System.Windows.Forms.Panel lineMinMaxPanel;
        private System.Windows.Forms.Panel lineUnitPanel;
        private TelbeRo.Common.Forms.RadioImageButton lineUnitAttachRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton lineUnitDetachRadioBtn;
        private System.Windows.Forms.Panel lineColorPanel;
        private System.Windows.Forms.Panel lineFontPanel;
        private TelbeRo.Common.Forms.ImageButton lineLargeImageButton;
        private TelbeRo.Common.Forms.ImageButton lineSmallImageButton;
        private System.Windows.Forms.Panel lineMarkerPanel;
        private System.Windows.Forms.Panel markerPanel;
        private TelbeRo.Common.Forms.RadioImageButton markerDetachRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton markerAttachRadioBtn;
        private System.Windows.Forms.Panel linePanel;
        private TelbeRo.Common.Forms.RadioImageButton lineDetachRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton lineAttachRadioBtn;
        private System.Windows.Forms.Panel barMinMaxPanel;
        private System.Windows.Forms.Panel barIntervalPanel;
        private TelbeRo.Common.Forms.RadioImageButton barManualRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton barAutoRadioBtn;
        private System.Windows.Forms.Panel barGraphPanel;
        private System.Windows.Forms.Panel barFontPanel;
        private TelbeRo.Common.Forms.ImageButton barLargeImageButton;
        private TelbeRo.Common.Forms.ImageButton barSmallImageButton;
        private System.Windows.Forms.Panel barUnitPanel;
        private TelbeRo.Common.Forms.RadioImageButton barUnitAttachRadioBtn;
        private TelbeRo.Common.Forms.RadioImageButton barUnitDetachRadioBtn;
        private System.Windows.Forms.Panel barColorPanel;
        private System.Windows.Forms.Panel barPanel;

        /// <summary>    
        /// 棒の太さ:太い      
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton thickRadioBtn;

        /// <summary>    
        /// 棒の太さ:普通      
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton normalRadioBtn;

        /// <summary>    
        /// 棒の太さ:細い     
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton thinRadioBtn;

        /// <summary>      
        /// ラインのフォント数値編集エリア 
        /// </summary>    
        private NumericTextBox lineFontSizeNumTextBox;

        /// <summary>      
        /// 棒のフォント数値編集エリア 
        /// </summary>    
        private NumericTextBox barFontSizeNumTextBox;

        /// <summary>      
        /// 棒の最大目盛値数値編集エリア 
        /// </summary>    
        private NumericTextBox barMaxNumTextBox;

        /// <summary>      
        /// 棒の最小目盛り値数値編集エリア 
        /// </summary>    
        private NumericTextBox barMinNumTextBox;

        /// <summary>      
        /// 棒の目盛り間隔数値編集エリア 
        /// </summary>    
        private NumericTextBox barIntervalNumTextBox;

        /// <summary>      
        /// ラインの最小目盛り値数値編集エリア 
        /// </summary>    
        private NumericTextBox lineMinNumTextBox;

        /// <summary>      
        /// ラインの最大目盛値数値編集エリア 
        /// </summary>    
        private NumericTextBox lineMaxNumTextBox;

        /// <summary>      
        /// ラインの目盛り間隔数値編集エリア 
        /// </summary>    
        private NumericTextBox lineIntervalNumTextBox;

        /// <summary>    
        /// グラフプレビューを表示するコントロールです。  
        /// </summary>  
        private GraphPreviewWnd graphPreviewWnd;

        /// <summary>    
        /// ラインの色４を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton lineColor4RadioBtn;

        /// <summary>    
        /// ラインの色３を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton lineColor3RadioBtn;

        /// <summary>    
        /// ラインの色２を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton lineColor2RadioBtn;

        /// <summary>    
        /// ラインの色１を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton lineColor1RadioBtn;

        /// <summary>    
        /// 棒の色４を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton barColor4RadioBtn;

        /// <summary>    
        /// 棒の色３を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton barColor3RadioBtn;

        /// <summary>    
        /// 棒の色２を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton barColor2RadioBtn;

        /// <summary>    
        /// 棒の色１を選択       
        /// </summary>  
        private TelbeRo.Common.Forms.RadioImageButton barColor1RadioBtn;

        /// <summary>      
        /// 棒の単位編集エリア  
        /// </summary>    
        private EnterLeaveTextBox barUnitTextBox;

        /// <summary>      
        /// ラインの単位編集エリア  
        /// </summary>    
        private EnterLeaveTextBox lineUnitTextBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Panel barFontTextPanel;
        private System.Windows.Forms.Panel barUnitTextPanel;
        private System.Windows.Forms.Panel barMinTextPanel;
        private System.Windows.Forms.Panel barMaxTextPanel;
        private System.Windows.Forms.Panel lineIntervalTextPanel;
        private System.Windows.Forms.Panel lineMinTextPanel;
        private System.Windows.Forms.Panel lineMaxTextPanel;
        private System.Windows.Forms.Panel lineUnitTextPanel;
        private System.Windows.Forms.Panel lineFontTextPanel;
        private System.Windows.Forms.Panel barIntervalTextPanel;
        private System.Windows.Forms.Panel barColorBarPanel;
        private System.Windows.Forms.Panel lineColorBarPanel;




    }
}
