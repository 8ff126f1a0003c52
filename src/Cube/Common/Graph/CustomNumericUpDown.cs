/*
 * A NumericUpDown that accepts full-width digits and keeps the last committed value so that an
 * emptied box can be restored. ValidateEditText converts the text to half-width through
 * GraphNaviPage, parses it, clamps it to Minimum..Maximum and silently ignores input it cannot
 * parse. saveValue is refreshed on Enter and on every ValueChanged, and OnLeave writes it back
 * when the text has been cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Graph
{
    /// <summary>
    /// NumericUpDownの拡張クラス
    /// </summary>
    public class CustomNumericUpDown : NumericUpDown
    {
        private decimal saveValue;  // 保存値
        private IContainer components = null;   // コンポーネント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomNumericUpDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 図形描画処理
        /// </summary>
        /// <param name="pe">図面引数</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// 数値を指定範囲内に矯正する
        /// </summary>
        /// <param name="value">矯正する値</param>
        /// <returns>矯正後の値</returns>
        private decimal Constrain(decimal value)
        {
            if (value < Minimum)
            {
                value = Minimum;
            }

            if (value > Maximum)
            {
                value = Maximum;
            }

            return value;
        }

        /// <summary>
        /// 編集値を数値に変換する
        /// </summary>
        protected void ParseEditText()
        {
            try
            {
                string decimalHalfwidth = TelbeRo.Cube.Common.Graph.Pages.GraphNaviPage.ChangeFullWidthDecimalToHalfWidthDecimal(this.Text);
                // Empty text and a lone minus sign are left unparsed, so a minus typed at the
                // start of a negative number keeps the current value.
                if (!string.IsNullOrEmpty(decimalHalfwidth) &&
                    !(decimalHalfwidth.Length == 1 && this.Text == "-"))
                {
                    if (this.Hexadecimal)
                    {
                        // In hexadecimal mode the text is read as a base-16 Int32, so text beyond
                        // the Int32 range throws and the catch ignores it.
                        this.Value = this.Constrain(Convert.ToDecimal(Convert.ToInt32(decimalHalfwidth, 16)));
                    }
                    else
                    {
                        this.Value = this.Constrain(decimal.Parse(decimalHalfwidth, System.Globalization.CultureInfo.CurrentCulture));
                    }
                }
            }
            catch
            {
                // 無視
            }
            finally
            {
                // UserEdit is cleared whether or not parsing succeeded.
                this.UserEdit = false;
            }
        }

        /// <summary>
        /// テキストの確認
        /// </summary>
        protected override void ValidateEditText()
        {
            ParseEditText();
            // UpdateEditText then redraws the text from Value, so rejected input shows the current
            // value again.
            UpdateEditText();
        }

        /// <summary>
        /// Enterイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.saveValue = this.Value;
        }

        /// <summary>
        /// Leaveイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            string editText = this.Text;
            // Only empty text triggers the restore, which puts back the value held when the
            // control was entered or last changed.
            if (string.IsNullOrEmpty(editText))
            {
                this.Value = this.saveValue;
                editText = saveValue.ToString();
                this.Text = editText;
            }
        }

        /// <summary>
        /// 値変更イベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            this.saveValue = this.Value;
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        /// <param name="disposing">管理対象のリソースを解放する場合はtrue、アンマネージリソースのみ解放する場合はfalse。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 内部構造処理
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
