using System;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{


    /// <summary>
    /// 拡張ToolStripクラス
    /// </summary>
    internal class ToolStripEx : ToolStrip
    {
        const uint WM_MOUSEACTIVATE = 0x0021;
        const uint MA_ACTIVATE = 1;
        const uint MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ToolStripEx()
        {
            // Click-through is on unless a caller turns it off.
            this.ClickThrough = true;
        }

        # region プロパティ
        /// <summary>
        /// クリックスルーを使用するか。
        /// </summary>
        internal bool ClickThrough
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// ウインドウメッセージを処理する。
        /// </summary>
        /// <param name="m">ウィンドウメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // The base call must run first so that its Result can be rewritten.
            base.WndProc(ref m);
            if (ClickThrough)
            {
                // When the window is inactive, the first click on the tool strip normally only
                // activates it and is swallowed (MA_ACTIVATEANDEAT). MA_ACTIVATE lets that same
                // click also press the button.
                if (m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                    m.Result = (IntPtr)MA_ACTIVATE;
            }
        }
    }
}
