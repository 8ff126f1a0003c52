using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TelbeRo.Common.Shell;
using System.Drawing.Imaging;

namespace TelbeRo.Common.Forms
{
    internal class AboutForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label specialLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button detailButton;

        internal AboutForm()
        {
            InitializeComponent();
        }

        internal static string ApplicationName
        {
            get { return Utility.AssemblyTitle; }
        }

        internal static string SpecialBuild
        {
            get { return ""; }
        }

        private string Copyright
        {
            get
            {
                var asm = Assembly.GetEntryAssembly();
                var result = "-";
                // Falls back to "-" when the entry assembly has no AssemblyCopyrightAttribute.
                var objs = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                if (objs != null && objs.Length != 0)
                {
                    result = ((AssemblyCopyrightAttribute)objs[0]).Copyright;
                }
                return result;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Text already holds the caption applied from resources in InitializeComponent, so the
            // name is prefixed to it.
            Text = ApplicationName + Text;

            // Any failure getting the icon is swallowed; the picture box stays empty and the
            // dialog still opens.
            try
            {
                using (Pidl pidl = Pidl.CreateFromFilePath(Application.ExecutablePath))
                    pictureBox.Image = pidl.LargeIcon;
            }
            catch (Exception)
            {
            }

            // 表示
            titleLabel.Text = string.Format("{0} Version {1}", 
                ApplicationName, Application.ProductVersion);
            specialLabel.Text = SpecialBuild;
            copyrightLabel.Text = Copyright;
        }

        private void detailButton_Click(object sender, EventArgs e)
        {
            using(AboutDetailForm form = new AboutDetailForm())
            {
                form.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// okButton is both AcceptButton and CancelButton with DialogResult.OK, so both Enter and
        /// Esc close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.specialLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.detailButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // specialLabel
            // 
            resources.ApplyResources(this.specialLabel, "specialLabel");
            this.specialLabel.Name = "specialLabel";
            // 
            // copyrightLabel
            // 
            resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
            this.copyrightLabel.Name = "copyrightLabel";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // detailButton
            // 
            resources.ApplyResources(this.detailButton, "detailButton");
            this.detailButton.Name = "detailButton";
            this.detailButton.UseVisualStyleBackColor = true;
            this.detailButton.Click += new System.EventHandler(this.detailButton_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.detailButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.specialLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
