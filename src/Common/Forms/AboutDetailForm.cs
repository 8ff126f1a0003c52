/*
 * Dialog that fills a read-only text box with application and system details when it loads and
 * lets the user copy them to the clipboard. OnLoad calls AddData once per heading, and AddData
 * appends the heading and then each non-empty value on its own indented line. The values come from
 * the environment, WMI queries for memory and video adapter, the screen list and a fresh
 * PrintDocument. The WMI-backed properties fall back to the Kana value for 不明 when no instance is
 * returned.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Management;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// アプリケーションの詳細情報を表示するダイアログです。
    /// </summary>
    internal class AboutDetailForm : Form
    {
        internal AboutDetailForm()
        {
            InitializeComponent();
        }

        #region プロパティ
        /// <summary>
        /// 搭載メモリー数＋"MB"を返す。
        /// </summary>
        private string TotalPhysicalMemory
        {
            get
            {
                // Queries Win32_OperatingSystem through WMI and uses only the first instance
                // returned.
                using (ManagementClass MC = new ManagementClass("Win32_OperatingSystem"))
                {
                    using (ManagementObjectCollection MOC = MC.GetInstances())
                    {
                        foreach (ManagementObject MO in MOC)
                        {
                            // TotalVisibleMemorySize is in kilobytes. Adding 1023 before the
                            // integer division rounds up, so 8388607 KB gives 8192MB.
                            ulong visibleMemorySize = (ulong)MO["TotalVisibleMemorySize"];
                            return string.Format("{0}MB", (visibleMemorySize + 1023) / 1024);
                        }
                    }
                }
                // Reached only when WMI returns no instances.
                return TelbeRo.Extension.Kana("不明", "ふめい");
            }
        }

        /// <summary>
        /// 表示装置の解像度を表す文字列を取得する。
        /// </summary>
        private string ScreenInfos
        {
            get
            {
                string str = "";
                // Screens appear in Screen.AllScreens order separated by " | ", for example
                // "1920x1080, 32bit | 1280x1024, 32bit"; with no screens the result is empty, and
                // AddData then writes only the heading.
                foreach (Screen scr in Screen.AllScreens)
                {
                    if (str.Length > 0)
                    {
                        str += " | ";
                    }
                    str += string.Format("{0}x{1}, {2}bit", scr.Bounds.Width, scr.Bounds.Height, scr.BitsPerPixel);
                }
                return str;
            }
        }

        /// <summary>
        /// ディスプレイアダプター表示名を返す。
        /// </summary>
        private string DisplayAdapter
        {
            get
            {
                using (ManagementClass MC = new ManagementClass("Win32_VideoController"))
                {
                    using (ManagementObjectCollection MOC = MC.GetInstances())
                    {
                        foreach (ManagementObject MO in MOC)
                        {
                            // Only the first video controller is reported, so a machine with
                            // several adapters shows one of them.
                            return MO["Caption"].ToString();
                        }
                    }
                }
                return TelbeRo.Extension.Kana("不明", "ふめい");
            }
        }

        /// <summary>
        /// プリンタードライバー名を返す。
        /// </summary>
        private string PrinterDriver
        {
            get
            {
                // A new PrintDocument starts with the default printer's settings, so this yields
                // the default printer's name.
                using (PrintDocument printDoc = new PrintDocument())
                {
                    return printDoc.PrinterSettings.PrinterName;
                }
            }
        }
        #endregion //プロパティ

        /// <summary>
        /// ラベルと複数の参照値を、ダイアログの表示用文字列に追加する。
        /// </summary>
        /// <param name="label">ラベル</param>
        /// <param name="value">参照値</param>
        private void AddData(string label, params string[] value)
        {
            detailTextBox.Text += string.Format("{0}\r\n", label);
            foreach (string val in value)
            {
                // Null or empty values are skipped, so an empty value adds no line while the
                // heading is still written.
                if (!string.IsNullOrEmpty(val))
                    detailTextBox.Text += string.Format("{0}{1}\r\n", "\u3000", val);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 初期設定
            this.Text = AboutForm.ApplicationName+this.Text;
            AddData(AboutForm.ApplicationName, "Ver. " + Application.ProductVersion, AboutForm.SpecialBuild);
            AddData("OS", Environment.OSVersion.VersionString);
            AddData(".NET Framework", "Ver. " + Environment.Version.ToString());
            AddData("搭載メモリー", TotalPhysicalMemory);
            AddData("画面", ScreenInfos);
            AddData("ディスプレイアダプター", DisplayAdapter);
            AddData("プリンタードライバー", PrinterDriver);
        }

        /// <summary>
        /// クリップボード コピー ボタンのクリック イベント プロシージャ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyButton_Click(object sender, EventArgs e)
        {
            detailTextBox.SelectAll();
            detailTextBox.Copy();
            // Clears the selection afterwards so the whole text does not stay highlighted.
            detailTextBox.Select(0, 0);
        }

        /// <summary>
        /// ウインドウ破棄時のイベント サブルーチン
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナー
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Serves as both AcceptButton and CancelButton, so Enter and Esc both close the dialog
        /// with DialogResult.OK.
        /// </summary>
        private Button okButton;
        private Button copyButton;
        private TextBox detailTextBox;

        /// <summary>
        /// コントロールを初期化する。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDetailForm));
            this.okButton = new Button();
            this.copyButton = new Button();
            this.detailTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // copyButton
            // 
            resources.ApplyResources(this.copyButton, "copyButton");
            this.copyButton.Name = "copyButton";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new EventHandler(this.copyButton_Click);
            // 
            // detailTextBox
            // 
            resources.ApplyResources(this.detailTextBox, "detailTextBox");
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.ReadOnly = true;
            // 
            // AboutDetailForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.detailTextBox);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
