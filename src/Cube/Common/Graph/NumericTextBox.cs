/*
 * Text box that validates a number when focus leaves it. The text present on entry is saved, and
 * on leave the text is normalized and then parsed as an int or a decimal according to NumericType.
 * The parsed value is then checked against MinValue and MaxValue. Empty, unparsable or
 * out-of-range text is replaced with the saved text, and valid decimals go through
 * GraphUtility.RoundOff with 4 and are rewritten. Validation runs before base.OnLeave, so Leave
 * handlers see the final text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TelbeRo.Cube.Common.Graph
{
    /// <summary>
    /// 入力チェック数値テキストボックス
    /// </summary>
    public class NumericTextBox : EnterLeaveTextBox
    {
        public NumericTextBox()
        {
            InitializeComponent();

            // Matches the DefaultValue(100) attribute; MinValue needs no assignment because a
            // decimal property already starts at 0.
            MaxValue = new decimal(100);
        }

        /// <summary>
        /// 数字のタイプ
        /// </summary>
        public enum NumericTypes
        {
            Int,
            Decimal
        }

        /// <summary>
        /// 数字の型の種類を取得・設定します
        /// </summary>
        [Category("NumericTextBox")]
        [DefaultValue(NumericTypes.Int)]
        public NumericTypes NumericType { get; set; }

        /// <summary>
        /// 指定可能な数値の最大値を取得・設定します。
        /// </summary>
        [Category("NumericTextBox")]
        [DefaultValue(100)]
        public decimal MaxValue { get; set; }

        /// <summary>
        /// 指定可能な数値の最小値を取得・設定します。
        /// </summary>
        [Category("NumericTextBox")]
        [DefaultValue(0)]
        public decimal MinValue { get; set; }

        /// <summary>
        /// コンポーネントで使っているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コントロール初期化

        /// <summary>
        /// Text captured on entering the control; it is the fallback for rejected input and is not
        /// itself revalidated.
        /// </summary>
        private string saveString = String.Empty;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region イベントハンドラ

        protected override void OnEnter(EventArgs e)
        {
            saveString = this.Text;

            base.OnEnter(e);
        }

        /// <summary>
        /// OnLeaveイベント 
        /// </summary>
        /// <param name="e">eはEventArgsクラスのインスタンス。 </param>
        protected override void OnLeave(EventArgs e)
        {
            bool IsValueOver = false;
            // Empty text counts as invalid, so the field can only be left blank if it was blank on
            // entry.
            if (string.IsNullOrEmpty(this.Text) == true)
            {
                IsValueOver = true;
            }
            else if (this.NumericType == NumericTypes.Int)
            {
                //数値テキストの処理
                this.Text = Pages.GraphNaviPage.ChangeFullWidthIntegerToHalfWidthInteger(this.Text);

                int numericValue = 0;
                bool isSuccess = int.TryParse(this.Text, out numericValue);
                // The int is widened to decimal for the bounds check; with MinValue 0 and MaxValue
                // 100, entering 150 or -1 restores the text held before focus arrived. A valid int
                // keeps its normalized text without reformatting.
                if (isSuccess == false ||
                    numericValue > this.MaxValue ||
                    numericValue < this.MinValue)
                {
                    IsValueOver = true;
                }
            }
            else if (this.NumericType == NumericTypes.Decimal)
            {
                //数値テキストの処理
                this.Text = Pages.GraphNaviPage.ChangeFullWidthDecimalToHalfWidthDecimal(this.Text);

                decimal numericValue = 0;
                bool isSuccess = decimal.TryParse(this.Text, out numericValue);
                if (isSuccess == false ||
                    numericValue > this.MaxValue ||
                    numericValue < this.MinValue)
                {
                    IsValueOver = true;
                }
                else
                {
                    // Only accepted decimals are rewritten, so the displayed text takes the
                    // rounded value's ToString form.
                    numericValue = GraphUtility.RoundOff(numericValue, 4);
                    this.Text = numericValue.ToString();
                }
            }

            //値が指定範囲外の時元の値に戻す
            if (IsValueOver == true)
            {
                this.Text = saveString;
            }

            base.OnLeave(e);
        }

        #endregion
    }
}
