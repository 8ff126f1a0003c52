namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class QRCodeForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRCodeForm));
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            urlTextBox = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            urlRadioButton = new System.Windows.Forms.RadioButton();
            mailAddressRadioButton = new System.Windows.Forms.RadioButton();
            otherRadioButton = new System.Windows.Forms.RadioButton();
            mailAddress1TextBox = new System.Windows.Forms.TextBox();
            atLabel = new System.Windows.Forms.Label();
            mailAddress2TextBox = new System.Windows.Forms.TextBox();
            otherTextBox = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // urlTextBox
            // 
            resources.ApplyResources(urlTextBox, "urlTextBox");
            urlTextBox.Name = "urlTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // urlRadioButton
            // 
            resources.ApplyResources(urlRadioButton, "urlRadioButton");
            urlRadioButton.Name = "urlRadioButton";
            urlRadioButton.TabStop = true;
            urlRadioButton.UseVisualStyleBackColor = true;
            urlRadioButton.CheckedChanged += radioButton_CheckedChanged;
            // 
            // mailAddressRadioButton
            // 
            resources.ApplyResources(mailAddressRadioButton, "mailAddressRadioButton");
            mailAddressRadioButton.Name = "mailAddressRadioButton";
            mailAddressRadioButton.TabStop = true;
            mailAddressRadioButton.UseVisualStyleBackColor = true;
            mailAddressRadioButton.CheckedChanged += radioButton_CheckedChanged;
            // 
            // otherRadioButton
            // 
            resources.ApplyResources(otherRadioButton, "otherRadioButton");
            otherRadioButton.Name = "otherRadioButton";
            otherRadioButton.TabStop = true;
            otherRadioButton.UseVisualStyleBackColor = true;
            otherRadioButton.CheckedChanged += radioButton_CheckedChanged;
            // 
            // mailAddress1TextBox
            // 
            resources.ApplyResources(mailAddress1TextBox, "mailAddress1TextBox");
            mailAddress1TextBox.Name = "mailAddress1TextBox";
            // 
            // atLabel
            // 
            resources.ApplyResources(atLabel, "atLabel");
            atLabel.Name = "atLabel";
            // 
            // mailAddress2TextBox
            // 
            resources.ApplyResources(mailAddress2TextBox, "mailAddress2TextBox");
            mailAddress2TextBox.Name = "mailAddress2TextBox";
            // 
            // otherTextBox
            // 
            resources.ApplyResources(otherTextBox, "otherTextBox");
            otherTextBox.Name = "otherTextBox";
            // 
            // QRCodeForm
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(mailAddress2TextBox);
            Controls.Add(atLabel);
            Controls.Add(mailAddress1TextBox);
            Controls.Add(otherRadioButton);
            Controls.Add(mailAddressRadioButton);
            Controls.Add(urlRadioButton);
            Controls.Add(label1);
            Controls.Add(otherTextBox);
            Controls.Add(urlTextBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "QRCodeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += QRCodeForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox urlTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton urlRadioButton;
        private System.Windows.Forms.RadioButton mailAddressRadioButton;
        private System.Windows.Forms.RadioButton otherRadioButton;
        private System.Windows.Forms.TextBox mailAddress1TextBox;
        private System.Windows.Forms.Label atLabel;
        private System.Windows.Forms.TextBox mailAddress2TextBox;
        private System.Windows.Forms.TextBox otherTextBox;
        #endregion
    }
}
