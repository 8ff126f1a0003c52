/*
 * Base page for the graph wizard: it reaches the shared graph data and state through its parent
 * form, and gives derived pages helpers for layout, numeric text boxes and full-width digit
 * conversion. GraphData and GraphState both go through GraphNaviForm, so a page must sit directly
 * inside a GraphNaviForm before either is read or written, or the access throws
 * NullReferenceException.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelbeRo.Common.Forms;
using TelbeRo.Cube.Common.Graph.States;

namespace TelbeRo.Cube.Common.Graph.Pages {
	/// <summary>
	/// Summary description for コントロール_索引グラフ基底.
	/// </summary>
	public class GraphNaviPage : SequentialNaviPage {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// GraphNaviPage
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.DoubleBuffered = true;
			this.Name = "GraphNaviPage";
			this.Size = new Size(196, 185);
			this.ResumeLayout(false);
		}
		#region Constructor

		public GraphNaviPage() {
			InitializeComponent();
		}

		#endregion

		#region Properties

		//索引グラフフォームを取得する
		internal GraphNaviForm GraphNaviForm {
			get {
				// Null when the page has no parent or its parent is another control type.
				GraphNaviForm tParent = Parent as GraphNaviForm;
				return tParent;
			}
		}

		//現在の索引グラフデータを取得する
		internal GraphData GraphData {
			get { return GraphNaviForm.GraphData; }
			set { GraphNaviForm.GraphData = value; }
		}

		//現在の状態を取得する
		internal GraphState GraphState {
			get { return GraphData.State; }
			set { GraphData.State = value; }
		}

		#endregion

		#region protectedメソッド

		/// <summary>
		/// 垂直方向にコントロールを整列させる。コントロールが2個未満の場合は処理を行わない
		/// </summary>
		/// <param name="ctrls">対象となるコントロールコレクション</param>
		/// <param name="margin">整列後のコントロール間隔</param>
		/// <returns>表示されているコントロールの合計の高さ</returns>
		protected int LineUpControlVertical(Control.ControlCollection ctrls, int margin = 0)
		{
			// With fewer than two controls nothing is moved and 0 is returned, even if a single
			// control is visible.
			if (ctrls == null || ctrls.Count < 2) return 0;
			int totalHeight = 0;

			// 各コントロールの下に、次のコントロールを配置する。
			for (int i = 0; i < ctrls.Count - 1; i++) {
				// コントロールが非表示なら、整列させない
				if (!ctrls[i].Visible) {
					// A hidden control takes no space: the next control gets its Top, and its
					// height is not added to the total.
					ctrls[i + 1].Top = ctrls[i].Top;
					continue;
				}

				totalHeight += ctrls[i].Size.Height;

				// Topプロパティに数値をセット
				ctrls[i + 1].Top = ctrls[i].Bottom + margin;
			}
			// 波括弧の中でLastIndexを演算しているため、後から付け足しが必要になる
			if (ctrls[ctrls.Count - 1].Visible) {
				// The loop stops before the last control, so its height is added here.
				totalHeight += ctrls[ctrls.Count - 1].Size.Height;
			}
			return totalHeight;
		}

		/// <summary>
		/// 整数値用テキストボックスに加算または減算する
		/// </summary>
		/// <param name="textBox">対象のテキストボックス</param>
		/// <param name="countUp">TRUE:加算、FALSE:減算</param>
		protected void IntTextUpDown(NumericTextBox textBox, bool countUp)
		{
			int intVal = 0;

			// テキストボックスに設定されている値が整数化？
			if (int.TryParse(textBox.Text, out intVal)) {
				// 現在表示している値を加減する
				intVal = countUp ? intVal + 1 : intVal - 1;

				// 現在の値が、取り得る範囲内か確認する
				// 加算の場合 上限値を超えていたら、何もしない
				if (countUp)
				{
					// Example: Text "9" with MaxValue 9, counting up, gives 10, which is over the
					// limit, so the text stays "9".
					if (intVal > (int) textBox.MaxValue) return;
				}
				else
				{
					// 減算の場合 下限値を下回っていたら、何もしない
					if (intVal < (int) textBox.MinValue) return;
				}
				textBox.Text = intVal.ToString();
			}
		}

		#endregion

		#region staticメソッド

		//半角変換
		internal static string ChangeFullWidthDecimalToHalfWidthDecimal(string fullWidthText) {
			return Regex.Replace(fullWidthText, "[０-９．]", MatchEvaluatorDecimal);
		}
		public static string MatchEvaluatorDecimal(Match match) {
			//”ピリオド”は別の文字コードを利用する
			if (match.Value[0] == 0xFF0E) {
				return '.'.ToString();
			}
			// Full-width digits start at 0xFF10, so subtracting that and adding '0' gives the
			// ASCII digit: '３' (0xFF13) becomes '3'.
			return ((char)((int)match.Value[0] - 0xFF10 + '0')).ToString();
		}

		internal static string ChangeFullWidthIntegerToHalfWidthInteger(string fullWidthText) {
			// Unlike the decimal variant, this leaves full-width periods as they are.
			return Regex.Replace(fullWidthText, "[０-９]", MatchEvaluatorInteger);
		}
		public static string MatchEvaluatorInteger(Match match) {
			return ((char)((int)match.Value[0] - 0xFF10 + '0')).ToString();
		}

		#endregion
	}
}
