/*
 * Lets ZoomControl show and steer the page currently displayed in a PrintPreviewForm. Members that
 * depend on the content ask the form for the current page's image on every call, so they follow
 * page changes without being notified. Zoom, scroll position and client area are passed straight
 * through to the form's PrintPreviewControl.
 */
using System.Drawing;

namespace TelbeRo.Common.Forms.Printing
{
	/// <summary>
	/// 印刷プレビューの現在ページをZoomControlに見せるアダプター
	/// </summary>
	internal class PrintPreviewZoomCtrlSrc : IZoomControlSource
	{
		private PrintPreviewForm form;

		internal PrintPreviewZoomCtrlSrc(PrintPreviewForm form)
		{
			this.form = form;
		}

		private PrintPreviewControl Control {
			get { return this.form.PrintPreviewControl; }
		}

		private Image CurrentImage {
			get { return this.form.GetPrintImage(this.form.CurrentPageIndex); }
		}

		public SizeF ContentSize {
			get { return this.form.GetImageSizeInPixel(this.CurrentImage); }
		}

		public RectangleF ContentViewBounds {
			get { return this.Control.GetContentViewBounds(this.CurrentImage); }
		}

		public void DrawContent(Graphics g, Size size)
		{
			this.Control.RenderZoomDropDown(g, this.CurrentImage, size);
		}

		public float ZoomScale {
			get { return this.Control.Zoom; }
		}

		public bool IsAutoZoom {
			get { return this.Control.AutoZoom; }
		}

		public void SetZoom(bool auto, float scale)
		{
			this.Control.SetZoom(auto, scale);
		}

		public Point ScrollPosition {
			get { return this.Control.ScrollPosition; }
			set { this.Control.ScrollPosition = value; }
		}

		public SizeF ContentSizeAsPixel {
			get { return this.Control.GetContentSizeAsPixel(this.CurrentImage); }
		}

		public Rectangle ClientRectangle {
			get { return this.Control.ClientRectangle; }
		}
	}
}
