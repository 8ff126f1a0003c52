/*
 * Shows warning, yes/no question and information message boxes, all under one shared static title
 * that starts as the assembly title and can be replaced through Caption. Each method passes the
 * text to MessageBox.Show and returns the button the user pressed.
 */
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
    /// <summary>
    /// メッセージボックスを制御するクラスです。
    /// </summary>
    internal static class MsgBox
    {
        private static string caption;

        // 静的コンストラクタ
        static MsgBox()
        {
            caption = "";
            // Every dialog shown after this uses this title until Caption is set, and a new value
            // applies to all later calls.
            Caption = Utility.AssemblyTitle;
        }

        /// <summary>
        /// タイトルを取得・設定する。
        /// </summary>
        internal static string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// 警告メッセージを表示する。
        /// </summary>
        /// <param name="text">本文</param>
        internal static DialogResult Warning(string text)
        {
            return (MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        /// <summary>
        /// 問い合わせメッセージを表示する。
        /// </summary>
        /// <param name="text">本文</param>
        /// <param name="cancelable">キャンセル可能かどうかのフラグ</param>
        internal static DialogResult Question(string text, bool cancelable = false, MessageBoxDefaultButton? defaultButton = null)
        {
            // Without a default button the overload lacking one is used, so Yes stays the default;
            // otherwise the given button is passed, e.g. Button2 makes No the default.
            if (defaultButton == null)
                return (MessageBox.Show(text, Caption, (cancelable) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question));
            else
                return (MessageBox.Show(text, Caption, (cancelable) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question,defaultButton.Value));
        }

        /// <summary>
        /// 情報メッセージを表示する。
        /// </summary>
        internal static DialogResult Information(string text)
        {
            return (MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information));
        }
    }
}
