using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TelbeRo.Common.Forms
{
	/// <summary>
	/// Image button that toggles its Checked state by LMB click.
	/// </summary>
	public class CheckImageButton : ImageButton
	{
		#region Member variable.
		// チェック状態を保持する.
		private bool isChecked = false;
		#endregion Member variable.
		public CheckImageButton()
		{
		}

		#region Event / Event handler method.
		/// <summary>
		/// Notice Checked state changed.
		/// </summary>
		[Category("CheckedImageButtonEvent")]
		public event EventHandler CheckedChanged;
		/// <summary>
		/// Invoked CheckedChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCheckedChanged(EventArgs e){
			if(this.CheckedChanged != null){
				this.CheckedChanged(this,e);
			}
		}
		#endregion Event / Event handler method.

		#region Property

		/// <summary>
		/// Get/Set the Up-state image when ImageButton was checked.
		/// </summary>
		[Category("CheckedImageButtonProperty")]
		public Image CheckedUpImage{
			get;
			set;
		}

		/// <summary>
		/// Get/Set the Down-state image when ImageButton was checked.
		/// </summary>
		[Category("CheckedImageButtonProperty")]
		public Image CheckedDownImage{
			get;
			set;
		}

		/// <summary>
		/// Get/Set the Over-state image when ImageButton was checked.
		/// </summary>
		[Category("CheckedImageButtonProperty")]
		public Image CheckedOverImage{
			get;
			set;
		}

		/// <summary>
		/// Get/Set the disable-state image when ImageButton was checked.
		/// </summary>
		[Category("CheckedImageButtonProperty")]
		public Image CheckedDisableImage{
			get;
			set;
		}

		/// <summary>
		/// Assigning the current value does nothing. On a change, CheckedChanged is raised before
		/// the repaint is requested.
		/// </summary>
		[Category("CheckedImageButtonProperty")]
		[DefaultValue(false)]
		public virtual bool Checked{
			get {
				return this.isChecked;
			}
			set{
				if(this.isChecked != value){
					this.isChecked = value;
					this.OnCheckedChanged(new EventArgs());
					this.Invalidate();
				}
			}
		}
		#endregion Property

		#region Override method

		/// <summary>
		/// When checked, missing checked images fall back to unchecked ones. Disabled uses
		/// DisableImage, pushed uses DownImage, and rest without CheckedUpImage uses DownImage, so
		/// a checked button without checked images looks held down.
		/// </summary>
		protected override Image FixDrawTargetImage()
		{
			if(this.Checked == true){
				Image drawTarget = null;
				// ボタンが無効状態.
				if(this.Enabled == false){
					if(this.CheckedDisableImage != null){
						drawTarget = this.CheckedDisableImage;
					}else{
						drawTarget = this.DisableImage;
					}
				}else if(this.IsPushed == true && this.InClientRect == true){
					// 押されている状態.
					if(this.CheckedDownImage != null) {
						drawTarget = this.CheckedDownImage;
					} else {
						drawTarget = this.DownImage;
					}
				}else if(this.IsHover == true && this.CheckedOverImage != null){
					// ホバー状態.
					drawTarget = this.CheckedOverImage;
				}else if(this.CheckedUpImage != null){
					// Hover without CheckedOverImage lands here, so a checked button shows no
					// hover change unless that image is set.
					drawTarget = this.CheckedUpImage;
				}else{
					drawTarget = this.DownImage;
				}
				// Last resort when the chosen fallback image is null as well.
				if(drawTarget == null){
					if(this.CheckedUpImage != null){
						drawTarget = this.CheckedUpImage;
					}else{
						drawTarget = this.UpImage;
					}
				}
				return drawTarget;
			}
			return base.FixDrawTargetImage();
		}

		protected override void OnLButtonUp()
		{
			// Toggles only when released inside the control; releasing outside cancels the click.
			if(this.InClientRect == true){
				this.Checked = !this.Checked;
			}
			base.OnLButtonUp();
		}

		/// <summary>
		/// The checked images are owned and disposed the same way as the base state images.
		/// </summary>
		protected override void Dispose(bool disposing){
			if(disposing){
				if(this.CheckedUpImage != null){
					this.CheckedUpImage.Dispose();
					this.CheckedUpImage = null;
				}
				
				if(this.CheckedDownImage != null){
					this.CheckedDownImage.Dispose();
					this.CheckedDownImage = null;
				}

				if(this.CheckedOverImage != null){
					this.CheckedOverImage.Dispose();
					this.CheckedOverImage = null;
				}

				if(this.CheckedDisableImage != null){
					this.CheckedDisableImage.Dispose();
					this.CheckedDisableImage = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion Override method
	}
}
