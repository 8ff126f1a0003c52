/*
 * A Button that paints one of four images chosen from its mouse and enabled state instead of the
 * standard button face. WndProc catches left-button down, double-click and up messages and calls
 * the OnLButtonDown and OnLButtonUp hooks before the base processes them. OnMouseMove and
 * OnMouseLeave keep the hover and in-client flags current, and losing capture clears the pushed
 * flag. Each change invalidates the control, and OnPaint asks the virtual FixDrawTargetImage which
 * image to draw. A blink timer flips a flag that shows OverImage while the button is otherwise
 * idle, and Dispose disposes all four images, so the button owns whatever images are assigned to
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TelbeRo.Common.Forms
{
	public class ImageButton : Button
	{
		#region Pinvoke constants

		// Message definition.
		const int WM_MOUSEMOVE = 0x0200;
		const int WM_LBUTTONDOWN = 0x0201;
		const int WM_LBUTTONUP = 0x0202;
		const int WM_LBUTTONDBLCLK = 0x0203;
		const int WM_RBUTTONDOWN = 0x0204;
		const int WM_RBUTTONUP = 0x0205;
		const int WM_RBUTTONDBLCLK = 0x0206;
		const int WM_MOUSEWHEEL = 0x020A;

		const int WM_MOUSELEAVE = 0x02A3;
		#endregion
		/// <summary>
		/// Each tick flips the blink phase, so a blinking button shows OverImage for 500 ms and
		/// then UpImage for 500 ms, a full cycle of one second.
		/// </summary>
		private const int BlinkInterval = 500;	// Unit is ms.

		#region Member variable.
		private Image upImage = null;
		/// <summary>
		/// Created on the first SetBlink(true) and null until then; Dispose stops it before
		/// disposing so no Tick reaches a disposed control.
		/// </summary>
		private Timer blinkTimer;

		// ボタンが点滅状態かどうかを保持します.
		private bool isBlink;
		#endregion Member variable.

		#region Constructor/Destructor.

		public ImageButton()
		{
			this.IsHover = false;
			this.IsPushed = false;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The shared cursor is applied once, when the control is created, so changing
			// CommonCursor later does not affect buttons that already exist.
			if (!DisableCommonCursor && ImageButton.CommonCursor != null) {
				this.Cursor = ImageButton.CommonCursor;
			}
		}

		/// <summary>
		///  Releases all resources used by the ImageButton.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing){
			// Disposing frees the image objects themselves, so an Image assigned to several
			// buttons becomes unusable once any one of them is disposed.
			if(disposing){
				if(UpImage != null){
					UpImage.Dispose();
					UpImage = null;
				}
				
				if(DownImage != null){
					DownImage.Dispose();
					DownImage = null;
				}

				if(OverImage != null){
					OverImage.Dispose();
					OverImage = null;
				}

				if(DisableImage != null){
					DisableImage.Dispose();
					DisableImage = null;
				}

				if(blinkTimer != null){
					blinkTimer.Stop();
					blinkTimer.Dispose();
					blinkTimer = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion Constructor/Destructor.

		#region Variable

		/// <summary>
		/// Get/Set the Up-state image.
		/// </summary>
		/// <remarks>
		/// Set value also changes the size of the control with the image.
		/// </remarks>
		[Category("ImageButtonProperty")]
		public Image UpImage
		{
			get{
				return this.upImage;
			}
			set{
				this.upImage = value;
				// The control takes the size of the up image; for example, a 32×24 image makes the
				// button 32×24. A null value leaves the size unchanged.
				if(value != null){
					this.Size = value.Size;
				}
			}
		}
		
		/// <summary>
		/// Get/Set the Down-state image.
		/// </summary>
		[Category("ImageButtonProperty")]
		public Image DownImage{
			get;
			set;
		}

		/// <summary>
		/// Get/Set the Over-state image.
		/// </summary>
		[Category("ImageButtonProperty")]
		public Image OverImage{
			get;
			set;
		}

		/// <summary>
		/// Get/Set the disable-state image.
		/// </summary>
		[Category("ImageButtonProperty")]
		public Image DisableImage{
			get;
			set;
		}

		// マウスポインタがコントロール上にあるかどうかを保持するプロパティ.
		protected bool IsHover{
			get;
			private set;
		}

		// マウスボタン押下状態かどうかを保持するプロパティ.
		protected bool IsPushed{
			get;
			private set;
		}

		// マウスコーディネートがコントロール領域内にあるかどうかを保持するプロパティ.
		protected bool InClientRect{
			get;
			private set;
		}

		/// <summary>
		/// Static, so one cursor is shared by every ImageButton that has not set
		/// DisableCommonCursor.
		/// </summary>
		internal static Cursor CommonCursor { get; set; }

		[Category("ImageButtonProperty")]
		public bool DisableCommonCursor { get; set; }

		#endregion Variable

		#region Internal Method

		// Blink指定.
		internal void SetBlink(bool bOn){
			// Calling this with true again only restarts the existing timer. Turning it off
			// repaints only if the lit phase is showing, so the button is not left displaying
			// OverImage.
			if(bOn){
				if(this.blinkTimer == null){
					this.blinkTimer = new Timer();
					this.blinkTimer.Interval = ImageButton.BlinkInterval;
					this.blinkTimer.Tick += new EventHandler(OnBlinkTimer);
				}
				this.blinkTimer.Start();
			}else{
				if(this.blinkTimer != null){
					this.blinkTimer.Stop();
				}
				if(this.isBlink == true){
					this.isBlink = false;
					this.Invalidate();
				}
			}
		}

		// BlinkTimerイベントハンドラ.
		internal void OnBlinkTimer(object sender, EventArgs e){
			this.isBlink = !this.isBlink;
			this.Invalidate();
		}
		#endregion Internal Method

		#region Protected Method
		
		/// <summary>
		/// ControlバーのOnPaintイベントハンドラのオーバライド.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe){
			// The image is drawn at the origin at its own pixel size without scaling, so an image
			// larger than the control is cropped. Returning skips base painting, which would
			// otherwise draw the standard face over it.
			Image drawTarget = FixDrawTargetImage();
			if(drawTarget != null) {
				pe.Graphics.DrawImage(
					drawTarget,
					new Rectangle(Point.Empty, drawTarget.Size),
					new Rectangle(Point.Empty, drawTarget.Size),
					GraphicsUnit.Pixel);
				return;
			}
			
			base.OnPaint(pe);
		}

		/// <summary>
		/// Current Button Instance state to Get drawd Image.
		/// </summary>
		/// <returns>Image used for base.OnPaint(). If <C>null</C> get return value, the base.OnPaint() draw using system default image.</returns>
		protected virtual Image FixDrawTargetImage(){
			// 描画対象とするイメージを決定.
			Image drawTarget = null;
			// Priority is disabled, then pushed with the pointer inside, then hover, then blink.
			// Whatever is picked falls back to UpImage when null; for example, hovering with no
			// OverImage shows UpImage.
			if(this.Enabled == false){
				// ボタンが無効状態.
				drawTarget = this.DisableImage;
			}else if(this.IsPushed == true && this.InClientRect == true){
				// 押されている状態.
				drawTarget = this.DownImage;
			}else if(this.IsHover == true){
				// ホバー状態.
				drawTarget = this.OverImage;
			}else if(this.isBlink == true){
				drawTarget = this.OverImage;
			}
			if(drawTarget == null){
				drawTarget = this.UpImage;
			}
			
			return drawTarget;
		}
		#region WndProc Handling

		protected override void OnMouseMove(MouseEventArgs mevent)
		{
			this.InClientRect = this.ClientRectangle.Contains(mevent.Location);
			this.IsHover = true;
			this.Invalidate();

			base.OnMouseMove (mevent);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.IsHover = false;
			this.Invalidate();
			base.OnMouseLeave (e);
		}

		protected override void WndProc(ref Message m)
		{
			// A double-click is handled as a press, so a quick second click still shows the down
			// image. base.WndProc runs afterwards in every case, so the Button's own click
			// handling and mouse events still occur.
			switch(m.Msg){
			case WM_LBUTTONDOWN:
			case WM_LBUTTONDBLCLK:
				this.OnLButtonDown();
				break;
			case WM_LBUTTONUP:
				this.OnLButtonUp();
				break;
			default:
				break;
			}
			base.WndProc (ref m);
		}

		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			// This is the only place that clears IsPushed after a press, so the down image stays
			// until capture is released.
			if(this.IsPushed == true){
				this.IsPushed = false;
				this.Invalidate();
			}
			base.OnMouseCaptureChanged (e);
		}

		protected virtual void OnLButtonDown(){
			this.IsPushed = true;
			// Capturing keeps mouse messages coming while the button is held, which is what lets
			// moves outside update InClientRect.
			this.Capture = true;
			this.Invalidate();
		}

		/// <summary>
		/// This hook is empty here; it runs before the base handles the up message, while IsPushed
		/// is still true, so subclasses can act on a release inside the button.
		/// </summary>
		protected virtual void OnLButtonUp(){
		}

		#endregion WndProc Handling
		#endregion Protected Method
	}
}
