/*
 * A TextBox that gives up focus when Return is pressed, by clearing the active control of the form
 * it sits on. Apart from that key, and releasing its designer container in Dispose, it behaves as
 * a plain TextBox.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeRo.Cube.Common.Graph
{
	/// <summary>
	/// Enterキーでフォーカスを外すテキストボックス
	/// </summary>
	public class EnterLeaveTextBox : TextBox
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}

		public EnterLeaveTextBox()
		{
			this.InitializeComponent();
		}

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // When the box is not on a form, FindForm returns null and Return stays unhandled.
            // base.OnKeyDown runs in both cases.
            if (e.KeyCode == Keys.Return)
            {
                Form f = this.FindForm();
                if (f != null)
                {
                    f.ActiveControl = null;
                    e.Handled = true;
                }
            }

            base.OnKeyDown (e);
        }
	}
}
