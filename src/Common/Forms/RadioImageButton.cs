/*
 * A CheckImageButton where checking one button clears every other RadioImageButton that has the
 * same parent, so each container forms one group.
 */
using System;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms
{
	public class RadioImageButton : CheckImageButton
	{
		public RadioImageButton()
		{
		}

		public override bool Checked {
			get {
				return base.Checked;
			}
			set {
				if(this.Checked != value){
					if(value == true && this.Enabled == true && this.Parent != null){
						// Reading Handle makes sure the parent's handle exists before siblings are
						// unchecked. UncheckButtons also clears this button; base.Checked then
						// sets it again.
						System.IntPtr forceCreate = this.Parent.Handle;

						if(this.Parent.Controls != null){
							this.UncheckButtons();
						}
					}
				}
				base.Checked = value;
			}
		}

		protected override void OnLButtonUp()
		{
			if(this.Enabled == false){
				return;
			}

			// Only an unchecked button reacts, so clicking the checked one leaves it checked; the
			// base toggle then turns this button on.
			if(this.Checked == false && this.InClientRect == true){
				this.UncheckButtons();
				base.OnLButtonUp ();
			}
		}
		private void UncheckButtons(){
			RadioImageButton btn;
			foreach(Control sender in this.Parent.Controls){
				btn = sender as RadioImageButton;
				if(btn != null){
					btn.Checked = false;
				}
			}
		}
		// グループの中でチェック状態になっているボタンを返す.
		internal RadioImageButton GetSelectedButton(){
			// Returns the first checked button in the parent's control order, or null.
			RadioImageButton retBtn = null;
			RadioImageButton btn;
			foreach(Control sender in this.Parent.Controls){
				btn = sender as RadioImageButton;
				if(btn != null && btn.Checked == true){
					retBtn = btn;
					break;
				}
			}

			return retBtn;
		}
	}
}
