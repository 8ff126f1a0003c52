/*
 * A TileView that shows one thumbnail per print page and tracks which page is selected. The tile
 * count is the page count, and each tile is square, as wide as the usable width less the padding
 * on both sides. A click selects a tile, redraws the old and new tiles, and raises
 * SelectedPageChanged with the page index, while setting SelectedItemIndex from code selects
 * without raising it. OnDrawItem pulls each page's image, printable area and pixel size from the
 * hosting PrintPreviewForm and draws nothing when the view is not on such a form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using TelbeRo.Common.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelbeRo.Common.Forms.Printing
{
	public class PrintListTileView : TileView
	{
		internal delegate void ChangePageDelegate(object sender, EventArgs e, int pageIndex);

		/// <summary>
		/// Static, so every instance shares one shadow renderer; shadowRadius leaves room below the
		/// shadow before the page-number row.
		/// </summary>
		internal static RectangularDropShadow Shadow = new RectangularDropShadow(4, 0.25f);
		private const int shadowRadius = 4;

		private IContainer components = null;

		/// <summary>
		/// Starts at 0, so the first page is highlighted before any selection is made.
		/// </summary>
		private int selectedItemIndex = 0;

		internal event ChangePageDelegate SelectedPageChanged;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
		}
		
		#endregion
		
		public PrintListTileView()
			: base()
		{
			InitializeComponent();

			this.ItemInterval = new Size(5, 5);
			this.ViewPadding = new Size(5, 5);
			this.ShowDisableVertScroll = true;
		}

		#region Property
		internal int SelectedItemIndex {
			get {
				return this.selectedItemIndex;
			}
			set {
				// Out-of-range values are ignored; with three pages, both 3 and -1 leave the
				// selection as it was. Passing false means changes made from code do not raise
				// SelectedPageChanged.
				if(value >= 0 && value < this.Count) {
					this.UpdateSelectedState(value, false);
				}
			}
		}
		internal int TotalPageCount {
			get {
				return this.Count;
			}
			set {
				// This maps directly onto the tile count.
				this.Count = value;
			}
		}

		internal PrintPreviewForm PrintPreviewForm {
			get {
				PrintPreviewForm parent = this.FindForm() as PrintPreviewForm;
				return parent;
			}
		}
		#endregion Property

		#region Override

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The tile side is recomputed before base.OnSizeChanged runs; for example, a usable
			// width of 150 with padding 5 gives 140×140 tiles.
			int employSize = UsableWidth - ViewPadding.Width * 2;
			this.ItemSize = new Size(employSize, employSize);

			base.OnSizeChanged(e);
		}
		protected override void OnItemClick(int index)
		{
			this.UpdateSelectedState(index, true);
		}

		private void UpdateSelectedState(int index, bool sendEvent)
		{
			int oldIndex = this.SelectedItemIndex;
			this.selectedItemIndex = index;
			// Reselecting the current tile does nothing: no redraw and no event. The event passes
			// null EventArgs, so handlers must use the index argument.
			if(oldIndex != this.SelectedItemIndex){
				this.DrawItem(oldIndex);
				this.DrawItem(index);
				if(sendEvent){
					if(this.SelectedPageChanged != null){
						this.SelectedPageChanged(this, null, index);
					}
				}
			}
		}
		protected override void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool pushing)
		{
			if(this.PrintPreviewForm == null){
				return;
			}

			const int borderSize = 2;

			// The selected tile, or the one being pressed, gets a highlight fill; other tiles are
			// cleared to BackColor.
			using (Brush frameRectBrush = (index == this.SelectedItemIndex || pushing) ? 
			       new SolidBrush(Color.FromArgb(255, 203, 83)) : new SolidBrush(this.BackColor)) {
				g.FillRectangle(frameRectBrush, rect);
			}
			using (Font font = new Font("ＭＳ Ｐゴシック", 9f)){
				Rectangle contentRect;
				if(true){
					contentRect = rect.Deflate(5);
					contentRect = new Rectangle(contentRect.X, contentRect.Y,
					                            contentRect.Width-1, contentRect.Height-1);
					contentRect = contentRect.Deflate(1);

					// ページ表示位置を調整.
					contentRect.Height = (int)(contentRect.Height - font.GetHeight()*2);
					
					Rectangle pageRect = contentRect.GetMaxRect(this.PrintPreviewForm.GetPrintImage(index).Size, true);

					// Shadowを描画
					Rectangle pageFrameRect = pageRect;
					pageFrameRect.Inflate(1, 1);
					// The shadow rectangle is one pixel larger than the framed page on the right
					// and bottom; the number row starts shadowRadius below it and runs to the tile
					// bottom less the border width.
					Rectangle shadowRect = new Rectangle(pageFrameRect.X, pageFrameRect.Y, pageFrameRect.Width + 1, pageFrameRect.Height + 1);
					Rectangle pageNumRect = new Rectangle(shadowRect.X, shadowRect.Bottom + shadowRadius, shadowRect.Width, rect.Bottom - borderSize - shadowRect.Bottom - shadowRadius);

					Shadow.Render(g, shadowRect);

					using (Pen pageFramePen = new Pen(Color.FromArgb(204, 204, 204))) {
						g.FillRectangle(Brushes.White, pageFrameRect);
						g.DrawRectangle(pageFramePen, pageFrameRect);
					}

					// The quality settings are saved here and restored at the end so later drawing
					// with this Graphics is unaffected.
					InterpolationMode ip = g.InterpolationMode;
					SmoothingMode sm = g.SmoothingMode;

					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.SmoothingMode = SmoothingMode.HighQuality;

					// 画像を描画.
					Image printImage = this.PrintPreviewForm.GetPrintImage(index);

					RectangleF printableArea = this.PrintPreviewForm.PrintableArea;
					// The scale is thumbnail width over full page width in pixels. The printable
					// area is converted from hundredths of an inch: X = 25 at 96 dpi is 24 px,
					// which becomes a 12 px offset at scale 0.5.
					float scale = (float)pageRect.Width/this.PrintPreviewForm.GetImageSizeInPixel(printImage).Width;
					RectangleF rectKL = new RectangleF(
						pageRect.X + printableArea.X / 100.0f * g.DpiX * scale,
						pageRect.Y + printableArea.Y / 100.0f * g.DpiY * scale,
						printableArea.Width / 100.0f * g.DpiX * scale,
						printableArea.Height / 100.0f * g.DpiY * scale
					);

					// Clipping to the printable rectangle hides the parts of the image outside it.
					// The image is drawn from the printable corner at full thumbnail size, so
					// whatever extends past that corner is cut off.
					g.SetClip(rectKL);

					RectangleF printContent = new RectangleF(rectKL.X, rectKL.Y, pageRect.Width, pageRect.Height);

					g.DrawImage(printImage, printContent);

					g.ResetClip();

					using(StringFormat sf = new StringFormat()){
						sf.Alignment = StringAlignment.Center;
						sf.LineAlignment = StringAlignment.Center;
						sf.Trimming = StringTrimming.EllipsisCharacter;

						// Page numbers are shown 1-based and centred, with an ellipsis if the row
						// is too narrow.
						g.DrawString((index+1).ToString(), font, Brushes.Black, pageNumRect, sf);
					}

					g.InterpolationMode = ip;
					g.SmoothingMode = sm;
				}
			}

			// ボーダ枠描画.
			if(hover){
				// Hover adds a 2-pixel orange frame drawn inside the tile edge, over whatever fill
				// the tile already has.
				Rectangle borderRect = rect.Deflate(1, 1, 1, 1);

				using (Brush borderBrush = new SolidBrush(Color.FromArgb(255,102,0))) {
					using (Pen borderPen = new Pen(borderBrush, borderSize)) {
						g.DrawRectangle(borderPen, borderRect);
					}
				}
			}
		}
		#endregion Override
	}
}
