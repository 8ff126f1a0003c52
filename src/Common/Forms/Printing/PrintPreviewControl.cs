/*
 * Shows the current page of the hosting PrintPreviewForm as a white sheet with a drop shadow on a
 * grey scrolling background. UpdateScrollBars recomputes imageRectByZoom, the page rectangle at
 * the current zoom, together with AutoScrollMinSize, and OnPaint draws that rectangle shifted by
 * the scroll offset through RenderPage. In auto-zoom mode GetImageRectByZoom rewrites zoom to fit
 * the page to the client area; otherwise the scroll area is the zoomed page plus margins. The
 * visible centre in page pixels is cached and marked stale on scrolling, so SetZoom can keep that
 * point in the middle. The painting and scroll-update paths return early when the control is not
 * on a PrintPreviewForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TelbeRo.Common.Drawing;
using TelbeRo.Common.Forms.Printing;

namespace TelbeRo.Common.Forms.Printing
{
	public class PrintPreviewControl : UserControl
	{
		/// <summary>
		/// The gap left around the page when it does not fit; it is counted on both sides of the
		/// scroll size.
		/// </summary>
		internal const int MarginPixel = 12;

		private IContainer components = null;

		/// <summary>
		/// 1 means one page pixel per screen pixel. GetImageRectByZoom overwrites it whenever
		/// autoZoom is true.
		/// </summary>
		private float zoom = 1f;
		private bool autoZoom = true;
		private Rectangle imageRectByZoom = Rectangle.Empty;

		private RectangularDropShadow paperDropShadow = new RectangularDropShadow(14, 0.8f);

		/// <summary>
		/// Dirty flag for centerPosition; Center recomputes only when this is set.
		/// </summary>
		private bool updateCenterPosition = true;
		private PointF centerPosition = new PointF();

		public PrintPreviewControl()
		{
			InitializeComponent();

			DoubleBuffered = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(171, 171, 171);
			this.Name = "PrintPreviewControl";
			this.ResumeLayout(false);
		}

		#endregion

		internal PrintDocument Document { get; set; }

		internal float Zoom {
			get {
				return this.zoom;
			}
		}

		internal bool AutoZoom {
			get {
				return this.autoZoom;
			}
		}

		private PrintPreviewForm PrintPreviewForm {
			get {
				PrintPreviewForm parent = this.FindForm() as PrintPreviewForm;
				return parent;
			}
		}

		internal Point ScrollPosition {
			get {
				return this.AutoScrollPosition;
			}
			set {
				Point oldPosition = this.AutoScrollPosition;
				this.AutoScrollPosition = value;
				if(oldPosition != value) {
					this.Invalidate();
				}
				// The centre is marked stale even when the position is unchanged.
				this.updateCenterPosition = true;
			}
		}
		private PointF Center {
			get {
				if(this.updateCenterPosition) {
					this.updateCenterPosition = false;
					// The centre of the visible part of the current page, in page coordinates,
					// computed lazily from the current scroll offset and zoom.
					this.centerPosition = this.GetContentViewBounds(this.PrintPreviewForm.GetPrintImage(this.PrintPreviewForm.CurrentPageIndex)).GetCenter();
				} 
				return this.centerPosition;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.PrintPreviewForm != null) {
				Image printImage = this.PrintPreviewForm.GetPrintImage(this.PrintPreviewForm.CurrentPageIndex);

				if(printImage != null) {
					Rectangle paperRect = this.imageRectByZoom;

					paperRect.Offset(this.AutoScrollPosition);
					this.RenderPage(e.Graphics, printImage, paperRect);
				}
			}
			base.OnPaint(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			this.UpdateScrollBars();
			base.OnSizeChanged(e);
		}
		#region internal method

		internal void SetZoom(bool autoZoom, float zoom)
		{
			// Nothing happens unless the zoom or the mode changes. The scroll offset is centre ×
			// zoom plus MarginPixel minus half the client size; for example, centre (400,500),
			// zoom 2 and client 600×400 give (512,812).
			if(this.zoom != zoom || this.autoZoom != autoZoom){
				this.autoZoom = autoZoom;
				this.zoom = zoom;
				this.UpdateScrollBars();

				Point scrollPosition = Point.Truncate(
					new PointF(this.Center.X * zoom, this.Center.Y * zoom));
				scrollPosition.Offset(MarginPixel - this.ClientSize.Width / 2, MarginPixel - this.ClientSize.Height / 2);
				// Setting AutoScrollPosition directly does not mark the centre stale, so repeated
				// zoom steps keep the same cached point centred.
				this.AutoScrollPosition = scrollPosition;
			}
		}
		#region ToolStripComboBox
		internal void RenderZoomDropDown(Graphics g, Image printImage, Size size)
		{
			if(this.PrintPreviewForm == null) {
				return;
			}
			g.Clear(Color.White);
			RectangleF printableArea = this.PrintPreviewForm.PrintableArea;
			// Same mapping as the tile thumbnails: the page is scaled to the requested width, and
			// the printable area, in hundredths of an inch, is converted with the device dpi times
			// that scale.
			float scale = (float)size.Width/this.PrintPreviewForm.GetImageSizeInPixel(printImage).Width;
			RectangleF rect = new RectangleF(
				printableArea.X / 100.0f * g.DpiX * scale,
				printableArea.Y / 100.0f * g.DpiY * scale,
				printableArea.Width / 100.0f * g.DpiX * scale,
				printableArea.Height / 100.0f * g.DpiY * scale
			);

			g.SetClip(rect);

			RectangleF printContent = new RectangleF(rect.X, rect.Y, size.Width, size.Height);

			g.DrawImage(printImage, printContent);

			g.ResetClip();
		}
		#endregion
		internal void RenderPage(Graphics g, Image printImage, Rectangle rect)
		{
			if(this.PrintPreviewForm == null) {
				return;
			}
			// The shadow is drawn first so the white sheet covers its inner part.
			this.paperDropShadow.Render(g, rect);
			g.FillRectangle(Brushes.White, rect);

			RectangleF printableArea = this.PrintPreviewForm.PrintableArea;
			// These are the printable margins at the current zoom; for example, X = 25 at 96 dpi
			// and zoom 1.5 gives 36 px. The image is drawn from that corner at full page size, and
			// the clip hides the overflow.
			float plint_printableLeft = printableArea.X / 100.0f * g.DpiX * this.zoom;
			float plint_printableTop = printableArea.Y / 100.0f * g.DpiY * this.zoom;
			RectangleF rect2 = new RectangleF(
				rect.X + plint_printableLeft,
				rect.Y + plint_printableTop,
				printableArea.Width / 100.0f * g.DpiX * this.zoom,
				printableArea.Height / 100.0f * g.DpiY * this.zoom
			);

			g.SetClip(rect2);

			RectangleF printContent = new RectangleF(rect.X + plint_printableLeft, rect.Y + plint_printableTop,
						rect.Width, rect.Height);

			g.DrawImage(printImage, printContent);

			g.ResetClip();
		}
		#endregion internal method

		#region private method

		internal void UpdateScrollBars()
		{
			if(this.PrintPreviewForm == null) {
				return;
			}
			Image printImage = this.PrintPreviewForm.GetPrintImage(this.PrintPreviewForm.CurrentPageIndex);

			// With no image, the previous page rectangle is kept.
			if(printImage != null){
				this.imageRectByZoom = this.GetImageRectByZoom(printImage);
			}

			Size minSize = this.ClientSize;

			// In auto-zoom mode the minimum scroll size equals the client size, so no scrollbars
			// appear. Otherwise an 800×1100 page at zoom 1 needs 824×1124.
			if(!this.autoZoom){
				minSize = new Size(this.imageRectByZoom.Width + MarginPixel*2,
					this.imageRectByZoom.Height + MarginPixel*2);
			}
			if(minSize != this.AutoScrollMinSize) {
				this.AutoScrollMinSize = minSize;
			}

			this.Invalidate();
		}
		
		private Rectangle GetImageRectByZoom(Image img)
		{
			Size imageSize = this.PrintPreviewForm.GetImageSizeInPixel(img);
			Rectangle rect = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
			Rectangle clientRect = this.ClientRectangle;
			if(this.autoZoom){
				// For client 600×800 and page 816×1056, the two fits are 576/816 ≈ 0.706 and
				// 776/1056 ≈ 0.735, so zoom is 0.706 and the page becomes 576×745. A zero page
				// side yields 0 for that axis.
				float fitTo0 = rect.Width > 0 ? (float)(clientRect.Width - MarginPixel*2) / (float)rect.Width : 0f;
				float fitTo1 = rect.Height > 0 ? (float)(clientRect.Height - MarginPixel*2) / (float)rect.Height : 0f;
				this.zoom = Math.Min(fitTo0, fitTo1);
			}
			rect.Width = (int)(rect.Width * this.zoom);
			rect.Height = (int)(rect.Height * this.zoom);
			int diff = (clientRect.Width - rect.Width) / 2;
			// Centred when it fits: (800 − 745) / 2 gives Y = 27. When it does not fit, the page
			// sits at MarginPixel so it scrolls with a margin.
			if(diff > 0){
				rect.X += diff;
			}else{
				rect.X = MarginPixel;
			}
			diff = (clientRect.Height - rect.Height) / 2;
			if(diff > 0){
				rect.Y += diff;
			}else{
				rect.Y = MarginPixel;
			}
			return rect;
		}

		internal RectangleF GetContentViewBounds(Image printImage)
		{
			// Also recomputes zoom in auto-zoom mode, because GetImageRectByZoom writes it.
			Rectangle paperRect = this.GetImageRectByZoom(printImage);
			Size imageSize = this.PrintPreviewForm.GetImageSizeInPixel(printImage);
			float x, y;
			x = -(this.AutoScrollPosition.X) / this.zoom - paperRect.X;
			y = -(this.AutoScrollPosition.Y) / this.zoom - paperRect.Y;

			RectangleF r = new RectangleF(x, y, (float)this.ClientSize.Width / this.zoom, (float)this.ClientSize.Height / this.zoom);

			// Clipped to the page bounds, so the result is empty when the view shows none of the
			// page.
			r.Intersect(new Rectangle(Point.Empty, imageSize));
			return r;
		}

		internal SizeF GetContentSizeAsPixel(Image printImage)
		{
			Size imageSize = this.PrintPreviewForm.GetImageSizeInPixel(printImage);

			// For example, an 816×1056 page at zoom 0.5 gives 408×528.
			return new SizeF((float)imageSize.Width * this.zoom, (float)imageSize.Height * this.zoom);
		}
		#endregion private method

		protected override void OnScroll(ScrollEventArgs se)
		{
			// Any scroll makes the cached centre stale so the next zoom change recomputes it.
			this.Invalidate();
			this.updateCenterPosition = true;
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			Point oldPosition = this.AutoScrollPosition;

			base.OnMouseWheel(e);

			// Comparing before and after skips the repaint and keeps the cached centre when the
			// wheel hits a scroll limit.
			if(oldPosition != this.AutoScrollPosition){
				this.updateCenterPosition = true;
				this.Invalidate();
			}
		}
	}
}
