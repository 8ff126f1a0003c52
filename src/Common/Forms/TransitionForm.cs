/*
 * Borderless form, hidden from the taskbar, that shows a prepared DibSection as its whole surface.
 * The background handler copies the bitmap into the client area and the paint handler draws
 * nothing, so the bitmap is the only content. The form is shown without taking activation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Gdi;

namespace TelbeRo.Common.Forms
{
	/// <summary>
	/// アニメーション用のフォーム
	/// </summary>
	partial class TransitionForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private DibSection dib;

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

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
	this.AutoScaleDimensions = new System.Drawing.SizeF(6F,12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 346);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TransitionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TransitionForm";
			this.ResumeLayout(false);

		}

		#endregion

		internal TransitionForm(DibSection dib)
		{
			this.dib = dib;

			InitializeComponent();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			using (ClientDC dc = new ClientDC(this.Handle))
			using (BitmapDC bitmapDC = new BitmapDC(dib.BitmapHandle))
			{
				// Copies the full bitmap to the client origin. Any client area beyond the bitmap's
				// width or height is not painted.
				dc.BitBlt(0, 0, dib.Width, dib.Height, bitmapDC, 0, 0, RasterOp.SrcCopy);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// ちらつき防止のための乱暴な方法。
		}

		// これが TopMost +  Activate() で最前曲げても親をアクティブにしちゃう
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}
}
