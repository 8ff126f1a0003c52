/*
 * Shows a row or grid of trimming-shape buttons and reports which one the user picks. Index 0
 * means no shape and indices 1 to 7 map to shapes through GetShapeKindFromIndex. Lite mode shows
 * only the first four tiles in one row. Clicking redraws the old and new tiles and raises
 * SelectedTrimmingChanged only when the index changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeRo.Common;
using TelbeRo.Common.Forms;
using TelbeRo.Common.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects {
	public class TrimmingTileView : TelbeRo.Common.Forms.TileView {
		private System.ComponentModel.IContainer components = null;

		#region Designer code

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		private RectangularDropShadow shadow = new RectangularDropShadow(4, 0.25f);
		private bool liteMode;

		public TrimmingTileView() {
			InitializeComponent();
			this.ViewPadding = new System.Drawing.Size(4, 4);
			this.ItemInterval = new System.Drawing.Size(4, 4);
			// Eight tiles by default: the no-shape tile plus seven shapes.
			this.Count = 8;
			this.EnableScroll = false;
		}
		[Browsable(true)]
		public bool LiteMode {
			get { return liteMode; }
			set {
				if (liteMode == value)
					return;
				liteMode = value;
				// Lite mode keeps indices 0 to 3: no shape, Rectangle, RoundedRectangle and
				// Ellipse.
				this.Count = liteMode ? 4 : 8;
				this.ItemCountPerPage = liteMode ? new System.Drawing.Size(4, 1) : new System.Drawing.Size(4, 2);
			}
		}
		internal int SelectedItemIndex { get; set; }
		internal ShapeKind? SelectedShapeKind { get { return GetShapeKindFromIndex(SelectedItemIndex); } }

		internal event EventHandler SelectedTrimmingChanged;

		// Base methods

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// Reapplies the per-page layout after each size change, four per row, one row in lite
			// mode and two otherwise.
			this.ItemCountPerPage = LiteMode ? new System.Drawing.Size(4, 1) : new System.Drawing.Size(4, 2);
		}
		private ShapeKind? GetShapeKindFromIndex(int index) {
			switch (index) {
			case 1: return ShapeKind.Rectangle;
			case 2: return ShapeKind.RoundedRectangle;
			case 3: return ShapeKind.Ellipse;
			case 4: return ShapeKind.Heart;
			case 5: return ShapeKind.Diamond;
			case 6: return ShapeKind.Cloud;
			case 7: return ShapeKind.Jaggy;
			// Index 0 and any index without a shape give null, which the view treats as no
			// trimming.
			default: return null;
			}
		}
		protected override void OnItemClick(int index) {
			int oldValue = this.SelectedItemIndex;
			this.SelectedItemIndex = index;
			// Clicking the selected tile does nothing more, so neither a redraw nor the event
			// happens.
			if (oldValue == this.SelectedItemIndex)
				return;
			// Only the two affected tiles are redrawn.
			DrawItem(oldValue);
			DrawItem(index);

			if (SelectedTrimmingChanged != null)
				SelectedTrimmingChanged(this, null);
		}
		protected override void OnDrawItem(int index, Graphics g, System.Drawing.Rectangle rect, bool hover, bool push) {
			var labelRect = System.Drawing.Rectangle.Empty;
			// The selected or pressed tile gets an orange background instead of the control
			// colour.
			Color backColor = (index == SelectedItemIndex || push) ? Color.FromArgb(255, 153, 0) : this.BackColor;
			using (var brush = new SolidBrush(backColor)) {
				g.FillRectangle(brush, rect);

				// Render button body
				var bodyRect = rect.Deflate(3);
				shadow.Render(g, bodyRect);

				// One pixel narrower and shorter so the outline drawn by DrawRectangle stays
				// inside the body.
				labelRect = new System.Drawing.Rectangle(bodyRect.X, bodyRect.Y, bodyRect.Width - 1, bodyRect.Height - 1);
				using (var pen = new Pen(Color.FromArgb(0xcc, 0xcc, 0xcc))) {
					g.FillRectangle(brush, labelRect);
					g.DrawRectangle(pen, labelRect);
				}
			}

			var oldInterpolationMode = g.InterpolationMode;
			var oldSmoothingMode = g.SmoothingMode;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			var symbolRect = labelRect.Deflate(1);

			var kind = GetShapeKindFromIndex(index);
			// A tile without a shape shows centred text instead of a symbol.
			if (kind == null) {
				using (var format = new StringFormat()) {
					using (var font = new Font("ＭＳ Ｐゴシック", 9)) {
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						g.DrawString("なし", font, Brushes.Black, symbolRect, format);
					}
				}
				g.InterpolationMode = oldInterpolationMode;
				g.SmoothingMode = oldSmoothingMode;
			} else {
				var shape = Shape.FromKind(kind.Value);
				using (var path = shape.CreatePath(symbolRect)) {
					// The shape's path is sized to the symbol area and filled with a vertical
					// dark-grey gradient.
					using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(symbolRect, Color.FromArgb(51, 51, 51), Color.FromArgb(11, 11, 11), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
						g.FillPath(brush, path);
				}
				// Both branches restore the caller's interpolation and smoothing modes.
				g.InterpolationMode = oldInterpolationMode;
				g.SmoothingMode = oldSmoothingMode;
			}

			if (hover) {
				// The 2-pixel hover frame is inset by one pixel so its stroke stays within the
				// tile.
				var r = rect.Deflate(1, 1, 1, 1);
				using (var brush = new SolidBrush(Color.FromArgb(247, 68, 0))) {
					using (var pen = new Pen(brush, 2))
						g.DrawRectangle(pen, r);
				}
			}
		}
	}
}
