namespace TelbeRo.Cube.Leaflet.Forms
{
    partial class TemplateNaviHeaderControl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.step1ActiveImage.Dispose();
                this.step1InactiveImage.Dispose();
                this.step2ActiveImage.Dispose();
                this.step2InactiveImage.Dispose();
                this.step1MessageImage.Dispose();
                this.step2MessageImage.Dispose();
                this.messageBGImage.Dispose();
                this.stepBGImage.Dispose();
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
            this.SuspendLayout();
            // 
            // TemplateNaviHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "TemplateNaviHeaderControl";
            this.Size = new System.Drawing.Size(856, 80);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
