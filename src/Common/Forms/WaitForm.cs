/*
 * Shows a small fixed dialog with no control box, a centred wait message and the assembly title as
 * its caption. ShowSplash shows one modelessly in the middle of the screen and closes it the first
 * time the application goes idle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// 処理の終わりを待つ間に出す「しばらくお待ちください」の画面です。
    /// ShowDialog で出し、待っている処理が終わったら呼び出し側が Close します。
    /// </summary>
    internal class WaitForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 80);
            Text = Utility.AssemblyTitle;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "しばらくお待ちください…".Kana("しばらくおまちください…"),
            });
        }

        /// <summary>
        /// 起動中の画面を出します。次に待ち状態（Idle）になったとき、つまりメイン画面が出たあとで閉じます。
        /// </summary>
        internal static void ShowSplash()
        {
            var splash = new WaitForm() { StartPosition = FormStartPosition.CenterScreen };
            // close is declared before it is assigned so the delegate can refer to itself;
            // removing itself first makes it run only once.
            EventHandler close = null;
            close = delegate(object _, EventArgs __)
            {
                Application.Idle -= close;
                splash.Close();
            };
            Application.Idle += close;
            splash.Show();
            // Update paints the splash at once, because startup work keeps the thread busy before
            // the message loop could paint it.
            splash.Update();
        }
    }
}
