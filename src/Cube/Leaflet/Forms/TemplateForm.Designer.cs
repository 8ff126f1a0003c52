namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class TemplateForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TelbeRo.Common.Forms.RadioImageButton templateRadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton whiteRadioImageButton;
        private System.Windows.Forms.ComboBox paperKindComboBox;
        private System.Windows.Forms.Panel templatePanel;
        private TelbeRo.Common.Forms.RadioImageButton naviP1RadioImageButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private TelbeRo.Common.Forms.RadioImageButton naviL2InsideARadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL3RadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL2OutsideBRadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL2OutsideARadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL2InsideARadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL2InsideBRadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton proL1RadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton naviL2OutsideBRadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton naviL2InsideBRadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton naviL2OutsideARadioImageButton;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel whitePanel;
        private TelbeRo.Common.Forms.RadioImageButton whiteL3RadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton whiteL2RadioImageButton;
        private TelbeRo.Common.Forms.RadioImageButton whiteP1RadioImageButton;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private TelbeRo.Common.Forms.ImageButton okButton;
        private TelbeRo.Common.Forms.ImageButton cancelButton;
        private TelbeRo.Common.Forms.RadioImageButton naviRadioImageButton;
        private System.Windows.Forms.Panel naviPanel;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateForm));
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.templatePanel = new System.Windows.Forms.Panel();
            this.proL3RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.proL2OutsideBRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.proL2OutsideARadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.proL2InsideARadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.proL2InsideBRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.proL1RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.whitePanel = new System.Windows.Forms.Panel();
            this.whiteL3RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.whiteL2RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.whiteP1RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.paperKindComboBox = new System.Windows.Forms.ComboBox();
            this.cancelButton = new TelbeRo.Common.Forms.ImageButton();
            this.okButton = new TelbeRo.Common.Forms.ImageButton();
            this.templateRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.whiteRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviL2OutsideBRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviL2InsideBRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviL2OutsideARadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviL2InsideARadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviP1RadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviRadioImageButton = new TelbeRo.Common.Forms.RadioImageButton();
            this.naviPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.templatePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.whitePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.naviPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.previewPictureBox, "previewPictureBox");
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.TabStop = false;
            // 
            // templatePanel
            // 
            this.templatePanel.BackColor = System.Drawing.SystemColors.Window;
            this.templatePanel.Controls.Add(this.proL3RadioImageButton);
            this.templatePanel.Controls.Add(this.proL2OutsideBRadioImageButton);
            this.templatePanel.Controls.Add(this.proL2OutsideARadioImageButton);
            this.templatePanel.Controls.Add(this.proL2InsideARadioImageButton);
            this.templatePanel.Controls.Add(this.proL2InsideBRadioImageButton);
            this.templatePanel.Controls.Add(this.proL1RadioImageButton);
            this.templatePanel.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.templatePanel, "templatePanel");
            this.templatePanel.Name = "templatePanel";
            // 
            // proL3RadioImageButton
            // 
            this.proL3RadioImageButton.CheckedDisableImage = null;
            this.proL3RadioImageButton.CheckedDownImage = null;
            this.proL3RadioImageButton.CheckedOverImage = null;
            this.proL3RadioImageButton.CheckedUpImage = null;
            this.proL3RadioImageButton.DisableCommonCursor = false;
            this.proL3RadioImageButton.DisableImage = null;
            this.proL3RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL3RadioImageButton.DownImage")));
            resources.ApplyResources(this.proL3RadioImageButton, "proL3RadioImageButton");
            this.proL3RadioImageButton.Name = "proL3RadioImageButton";
            this.proL3RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL3RadioImageButton.OverImage")));
            this.proL3RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL3RadioImageButton.UpImage")));
            this.proL3RadioImageButton.UseVisualStyleBackColor = true;
            // 
            // proL2OutsideBRadioImageButton
            // 
            this.proL2OutsideBRadioImageButton.CheckedDisableImage = null;
            this.proL2OutsideBRadioImageButton.CheckedDownImage = null;
            this.proL2OutsideBRadioImageButton.CheckedOverImage = null;
            this.proL2OutsideBRadioImageButton.CheckedUpImage = null;
            this.proL2OutsideBRadioImageButton.DisableCommonCursor = false;
            this.proL2OutsideBRadioImageButton.DisableImage = null;
            this.proL2OutsideBRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideBRadioImageButton.DownImage")));
            resources.ApplyResources(this.proL2OutsideBRadioImageButton, "proL2OutsideBRadioImageButton");
            this.proL2OutsideBRadioImageButton.Name = "proL2OutsideBRadioImageButton";
            this.proL2OutsideBRadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideBRadioImageButton.OverImage")));
            this.proL2OutsideBRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideBRadioImageButton.UpImage")));
            this.proL2OutsideBRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // proL2OutsideARadioImageButton
            // 
            this.proL2OutsideARadioImageButton.CheckedDisableImage = null;
            this.proL2OutsideARadioImageButton.CheckedDownImage = null;
            this.proL2OutsideARadioImageButton.CheckedOverImage = null;
            this.proL2OutsideARadioImageButton.CheckedUpImage = null;
            this.proL2OutsideARadioImageButton.DisableCommonCursor = false;
            this.proL2OutsideARadioImageButton.DisableImage = null;
            this.proL2OutsideARadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideARadioImageButton.DownImage")));
            resources.ApplyResources(this.proL2OutsideARadioImageButton, "proL2OutsideARadioImageButton");
            this.proL2OutsideARadioImageButton.Name = "proL2OutsideARadioImageButton";
            this.proL2OutsideARadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideARadioImageButton.OverImage")));
            this.proL2OutsideARadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL2OutsideARadioImageButton.UpImage")));
            this.proL2OutsideARadioImageButton.UseVisualStyleBackColor = true;
            // 
            // proL2InsideARadioImageButton
            // 
            this.proL2InsideARadioImageButton.CheckedDisableImage = null;
            this.proL2InsideARadioImageButton.CheckedDownImage = null;
            this.proL2InsideARadioImageButton.CheckedOverImage = null;
            this.proL2InsideARadioImageButton.CheckedUpImage = null;
            this.proL2InsideARadioImageButton.DisableCommonCursor = false;
            this.proL2InsideARadioImageButton.DisableImage = null;
            this.proL2InsideARadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideARadioImageButton.DownImage")));
            resources.ApplyResources(this.proL2InsideARadioImageButton, "proL2InsideARadioImageButton");
            this.proL2InsideARadioImageButton.Name = "proL2InsideARadioImageButton";
            this.proL2InsideARadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideARadioImageButton.OverImage")));
            this.proL2InsideARadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideARadioImageButton.UpImage")));
            this.proL2InsideARadioImageButton.UseVisualStyleBackColor = true;
            // 
            // proL2InsideBRadioImageButton
            // 
            this.proL2InsideBRadioImageButton.CheckedDisableImage = null;
            this.proL2InsideBRadioImageButton.CheckedDownImage = null;
            this.proL2InsideBRadioImageButton.CheckedOverImage = null;
            this.proL2InsideBRadioImageButton.CheckedUpImage = null;
            this.proL2InsideBRadioImageButton.DisableCommonCursor = false;
            this.proL2InsideBRadioImageButton.DisableImage = null;
            this.proL2InsideBRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideBRadioImageButton.DownImage")));
            resources.ApplyResources(this.proL2InsideBRadioImageButton, "proL2InsideBRadioImageButton");
            this.proL2InsideBRadioImageButton.Name = "proL2InsideBRadioImageButton";
            this.proL2InsideBRadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideBRadioImageButton.OverImage")));
            this.proL2InsideBRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL2InsideBRadioImageButton.UpImage")));
            this.proL2InsideBRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // proL1RadioImageButton
            // 
            this.proL1RadioImageButton.CheckedDisableImage = null;
            this.proL1RadioImageButton.CheckedDownImage = null;
            this.proL1RadioImageButton.CheckedOverImage = null;
            this.proL1RadioImageButton.CheckedUpImage = null;
            this.proL1RadioImageButton.DisableCommonCursor = false;
            this.proL1RadioImageButton.DisableImage = null;
            this.proL1RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("proL1RadioImageButton.DownImage")));
            resources.ApplyResources(this.proL1RadioImageButton, "proL1RadioImageButton");
            this.proL1RadioImageButton.Name = "proL1RadioImageButton";
            this.proL1RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("proL1RadioImageButton.OverImage")));
            this.proL1RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("proL1RadioImageButton.UpImage")));
            this.proL1RadioImageButton.UseVisualStyleBackColor = true;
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
            // whitePanel
            // 
            this.whitePanel.BackColor = System.Drawing.SystemColors.Window;
            this.whitePanel.Controls.Add(this.whiteL3RadioImageButton);
            this.whitePanel.Controls.Add(this.whiteL2RadioImageButton);
            this.whitePanel.Controls.Add(this.whiteP1RadioImageButton);
            this.whitePanel.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.whitePanel, "whitePanel");
            this.whitePanel.Name = "whitePanel";
            // 
            // whiteL3RadioImageButton
            // 
            this.whiteL3RadioImageButton.CheckedDisableImage = null;
            this.whiteL3RadioImageButton.CheckedDownImage = null;
            this.whiteL3RadioImageButton.CheckedOverImage = null;
            this.whiteL3RadioImageButton.CheckedUpImage = null;
            this.whiteL3RadioImageButton.DisableCommonCursor = false;
            this.whiteL3RadioImageButton.DisableImage = null;
            this.whiteL3RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("whiteL3RadioImageButton.DownImage")));
            resources.ApplyResources(this.whiteL3RadioImageButton, "whiteL3RadioImageButton");
            this.whiteL3RadioImageButton.Name = "whiteL3RadioImageButton";
            this.whiteL3RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("whiteL3RadioImageButton.OverImage")));
            this.whiteL3RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("whiteL3RadioImageButton.UpImage")));
            this.whiteL3RadioImageButton.UseVisualStyleBackColor = true;
            // 
            // whiteL2RadioImageButton
            // 
            this.whiteL2RadioImageButton.CheckedDisableImage = null;
            this.whiteL2RadioImageButton.CheckedDownImage = null;
            this.whiteL2RadioImageButton.CheckedOverImage = null;
            this.whiteL2RadioImageButton.CheckedUpImage = null;
            this.whiteL2RadioImageButton.DisableCommonCursor = false;
            this.whiteL2RadioImageButton.DisableImage = null;
            this.whiteL2RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("whiteL2RadioImageButton.DownImage")));
            resources.ApplyResources(this.whiteL2RadioImageButton, "whiteL2RadioImageButton");
            this.whiteL2RadioImageButton.Name = "whiteL2RadioImageButton";
            this.whiteL2RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("whiteL2RadioImageButton.OverImage")));
            this.whiteL2RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("whiteL2RadioImageButton.UpImage")));
            this.whiteL2RadioImageButton.UseVisualStyleBackColor = true;
            // 
            // whiteP1RadioImageButton
            // 
            this.whiteP1RadioImageButton.CheckedDisableImage = null;
            this.whiteP1RadioImageButton.CheckedDownImage = null;
            this.whiteP1RadioImageButton.CheckedOverImage = null;
            this.whiteP1RadioImageButton.CheckedUpImage = null;
            this.whiteP1RadioImageButton.DisableCommonCursor = false;
            this.whiteP1RadioImageButton.DisableImage = null;
            this.whiteP1RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("whiteP1RadioImageButton.DownImage")));
            resources.ApplyResources(this.whiteP1RadioImageButton, "whiteP1RadioImageButton");
            this.whiteP1RadioImageButton.Name = "whiteP1RadioImageButton";
            this.whiteP1RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("whiteP1RadioImageButton.OverImage")));
            this.whiteP1RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("whiteP1RadioImageButton.UpImage")));
            this.whiteP1RadioImageButton.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // paperKindComboBox
            // 
            this.paperKindComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paperKindComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.paperKindComboBox, "paperKindComboBox");
            this.paperKindComboBox.Name = "paperKindComboBox";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.DisableCommonCursor = false;
            this.cancelButton.DisableImage = null;
            this.cancelButton.DownImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.DownImage")));
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.OverImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.OverImage")));
            this.cancelButton.UpImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.UpImage")));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DisableCommonCursor = false;
            this.okButton.DisableImage = null;
            this.okButton.DownImage = ((System.Drawing.Image)(resources.GetObject("okButton.DownImage")));
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.OverImage = ((System.Drawing.Image)(resources.GetObject("okButton.OverImage")));
            this.okButton.UpImage = ((System.Drawing.Image)(resources.GetObject("okButton.UpImage")));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // templateRadioImageButton
            // 
            this.templateRadioImageButton.Checked = true;
            this.templateRadioImageButton.CheckedDisableImage = null;
            this.templateRadioImageButton.CheckedDownImage = null;
            this.templateRadioImageButton.CheckedOverImage = null;
            this.templateRadioImageButton.CheckedUpImage = null;
            this.templateRadioImageButton.DisableCommonCursor = false;
            this.templateRadioImageButton.DisableImage = null;
            this.templateRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("templateRadioImageButton.DownImage")));
            resources.ApplyResources(this.templateRadioImageButton, "templateRadioImageButton");
            this.templateRadioImageButton.Name = "templateRadioImageButton";
            this.templateRadioImageButton.OverImage = null;
            this.templateRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("templateRadioImageButton.UpImage")));
            this.templateRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // whiteRadioImageButton
            // 
            this.whiteRadioImageButton.CheckedDisableImage = null;
            this.whiteRadioImageButton.CheckedDownImage = null;
            this.whiteRadioImageButton.CheckedOverImage = null;
            this.whiteRadioImageButton.CheckedUpImage = null;
            this.whiteRadioImageButton.DisableCommonCursor = false;
            this.whiteRadioImageButton.DisableImage = null;
            this.whiteRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("whiteRadioImageButton.DownImage")));
            resources.ApplyResources(this.whiteRadioImageButton, "whiteRadioImageButton");
            this.whiteRadioImageButton.Name = "whiteRadioImageButton";
            this.whiteRadioImageButton.OverImage = null;
            this.whiteRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("whiteRadioImageButton.UpImage")));
            this.whiteRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviL2OutsideBRadioImageButton
            // 
            this.naviL2OutsideBRadioImageButton.CheckedDisableImage = null;
            this.naviL2OutsideBRadioImageButton.CheckedDownImage = null;
            this.naviL2OutsideBRadioImageButton.CheckedOverImage = null;
            this.naviL2OutsideBRadioImageButton.CheckedUpImage = null;
            this.naviL2OutsideBRadioImageButton.DisableCommonCursor = false;
            this.naviL2OutsideBRadioImageButton.DisableImage = null;
            this.naviL2OutsideBRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideBRadioImageButton.DownImage")));
            resources.ApplyResources(this.naviL2OutsideBRadioImageButton, "naviL2OutsideBRadioImageButton");
            this.naviL2OutsideBRadioImageButton.Name = "naviL2OutsideBRadioImageButton";
            this.naviL2OutsideBRadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideBRadioImageButton.OverImage")));
            this.naviL2OutsideBRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideBRadioImageButton.UpImage")));
            this.naviL2OutsideBRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviL2InsideBRadioImageButton
            // 
            this.naviL2InsideBRadioImageButton.CheckedDisableImage = null;
            this.naviL2InsideBRadioImageButton.CheckedDownImage = null;
            this.naviL2InsideBRadioImageButton.CheckedOverImage = null;
            this.naviL2InsideBRadioImageButton.CheckedUpImage = null;
            this.naviL2InsideBRadioImageButton.DisableCommonCursor = false;
            this.naviL2InsideBRadioImageButton.DisableImage = null;
            this.naviL2InsideBRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideBRadioImageButton.DownImage")));
            resources.ApplyResources(this.naviL2InsideBRadioImageButton, "naviL2InsideBRadioImageButton");
            this.naviL2InsideBRadioImageButton.Name = "naviL2InsideBRadioImageButton";
            this.naviL2InsideBRadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideBRadioImageButton.OverImage")));
            this.naviL2InsideBRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideBRadioImageButton.UpImage")));
            this.naviL2InsideBRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviL2OutsideARadioImageButton
            // 
            this.naviL2OutsideARadioImageButton.CheckedDisableImage = null;
            this.naviL2OutsideARadioImageButton.CheckedDownImage = null;
            this.naviL2OutsideARadioImageButton.CheckedOverImage = null;
            this.naviL2OutsideARadioImageButton.CheckedUpImage = null;
            this.naviL2OutsideARadioImageButton.DisableCommonCursor = false;
            this.naviL2OutsideARadioImageButton.DisableImage = null;
            this.naviL2OutsideARadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideARadioImageButton.DownImage")));
            resources.ApplyResources(this.naviL2OutsideARadioImageButton, "naviL2OutsideARadioImageButton");
            this.naviL2OutsideARadioImageButton.Name = "naviL2OutsideARadioImageButton";
            this.naviL2OutsideARadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideARadioImageButton.OverImage")));
            this.naviL2OutsideARadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviL2OutsideARadioImageButton.UpImage")));
            this.naviL2OutsideARadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviL2InsideARadioImageButton
            // 
            this.naviL2InsideARadioImageButton.CheckedDisableImage = null;
            this.naviL2InsideARadioImageButton.CheckedDownImage = null;
            this.naviL2InsideARadioImageButton.CheckedOverImage = null;
            this.naviL2InsideARadioImageButton.CheckedUpImage = null;
            this.naviL2InsideARadioImageButton.DisableCommonCursor = false;
            this.naviL2InsideARadioImageButton.DisableImage = null;
            this.naviL2InsideARadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideARadioImageButton.DownImage")));
            resources.ApplyResources(this.naviL2InsideARadioImageButton, "naviL2InsideARadioImageButton");
            this.naviL2InsideARadioImageButton.Name = "naviL2InsideARadioImageButton";
            this.naviL2InsideARadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideARadioImageButton.OverImage")));
            this.naviL2InsideARadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviL2InsideARadioImageButton.UpImage")));
            this.naviL2InsideARadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviP1RadioImageButton
            // 
            this.naviP1RadioImageButton.CheckedDisableImage = null;
            this.naviP1RadioImageButton.CheckedDownImage = null;
            this.naviP1RadioImageButton.CheckedOverImage = null;
            this.naviP1RadioImageButton.CheckedUpImage = null;
            this.naviP1RadioImageButton.DisableCommonCursor = false;
            this.naviP1RadioImageButton.DisableImage = null;
            this.naviP1RadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviP1RadioImageButton.DownImage")));
            resources.ApplyResources(this.naviP1RadioImageButton, "naviP1RadioImageButton");
            this.naviP1RadioImageButton.Name = "naviP1RadioImageButton";
            this.naviP1RadioImageButton.OverImage = ((System.Drawing.Image)(resources.GetObject("naviP1RadioImageButton.OverImage")));
            this.naviP1RadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviP1RadioImageButton.UpImage")));
            this.naviP1RadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviRadioImageButton
            // 
            this.naviRadioImageButton.CheckedDisableImage = null;
            this.naviRadioImageButton.CheckedDownImage = null;
            this.naviRadioImageButton.CheckedOverImage = null;
            this.naviRadioImageButton.CheckedUpImage = null;
            this.naviRadioImageButton.DisableCommonCursor = false;
            this.naviRadioImageButton.DisableImage = null;
            this.naviRadioImageButton.DownImage = ((System.Drawing.Image)(resources.GetObject("naviRadioImageButton.DownImage")));
            resources.ApplyResources(this.naviRadioImageButton, "naviRadioImageButton");
            this.naviRadioImageButton.Name = "naviRadioImageButton";
            this.naviRadioImageButton.OverImage = null;
            this.naviRadioImageButton.UpImage = ((System.Drawing.Image)(resources.GetObject("naviRadioImageButton.UpImage")));
            this.naviRadioImageButton.UseVisualStyleBackColor = true;
            // 
            // naviPanel
            // 
            this.naviPanel.BackColor = System.Drawing.SystemColors.Window;
            this.naviPanel.Controls.Add(this.naviL2InsideARadioImageButton);
            this.naviPanel.Controls.Add(this.pictureBox1);
            this.naviPanel.Controls.Add(this.naviP1RadioImageButton);
            this.naviPanel.Controls.Add(this.naviL2OutsideARadioImageButton);
            this.naviPanel.Controls.Add(this.naviL2InsideBRadioImageButton);
            this.naviPanel.Controls.Add(this.naviL2OutsideBRadioImageButton);
            resources.ApplyResources(this.naviPanel, "naviPanel");
            this.naviPanel.Name = "naviPanel";
            // 
            // TemplateForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.naviRadioImageButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.previewPictureBox);
            this.Controls.Add(this.templateRadioImageButton);
            this.Controls.Add(this.whiteRadioImageButton);
            this.Controls.Add(this.paperKindComboBox);
            this.Controls.Add(this.naviPanel);
            this.Controls.Add(this.templatePanel);
            this.Controls.Add(this.whitePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "TemplateForm";
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.templatePanel.ResumeLayout(false);
            this.templatePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.whitePanel.ResumeLayout(false);
            this.whitePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.naviPanel.ResumeLayout(false);
            this.naviPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
