/*
 * Shows color samples as tiles, each rendering sample 3D text in that sample's surface, side and
 * edge colors. Tile images are built on first draw and kept in bitmapCache until the samples are
 * replaced or the view is disposed. Selection is an index, with -1 for none. Changing it redraws
 * the old and new tiles and raises both selection events, and replacing the samples raises
 * SelectedColorSampleChanged.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using TelbeRo.Common;

namespace TelbeRo.Cube.Common.Drawing.TextArt3D {
	internal class DesignTileView : TelbeRo.Common.Forms.TileView {
		private ColorSample[] colorSamples;
		private int selectedIndex = -1;
		/// <summary>
		/// One cached tile image per sample, same length as colorSamples; null entries are not yet
		/// rendered.
		/// </summary>
		private Bitmap[] bitmapCache;

		internal event EventHandler SelectedIndexChanged;
		internal event EventHandler SelectedColorSampleChanged;

		public DesignTileView() {
			this.ViewPadding = new Size(4, 4);
			this.ItemInterval = new Size(4, 4);
			this.EnableScroll = false;
		}

		internal ColorSample[] ColorSamples {
			set {
				colorSamples = value;
				// The tile count follows the array length, so a null array throws here.
				this.Count = colorSamples.Length;
				// Old tile images are disposed and a fresh empty cache is sized to the new count.
				ClearCache();
				bitmapCache = new Bitmap[this.Count];
				// The old selection index is kept, passed through Clipping with bounds -1 and
				// Count.
				selectedIndex = TelbeRo.Common.Utility.Clipping(selectedIndex, -1, this.Count);

				if (SelectedColorSampleChanged != null)
					SelectedColorSampleChanged(this, null);

				Invalidate();
			}
		}
		internal int SelectedIndex {
			get { return selectedIndex; }
			set {
				// Setting the same index does nothing and raises no event.
				if (selectedIndex == value)
					return;
				int oldIdx = selectedIndex;
				selectedIndex = value;
				DrawItem(oldIdx);
				DrawItem(selectedIndex);

				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, null);
				if (SelectedColorSampleChanged != null)
					SelectedColorSampleChanged(this, null);
			}
		}
		internal ColorSample SelectedColorSample {
			get { return this.colorSamples[SelectedIndex]; }
			set {
				// Selects the first sample whose Equals matches; with no match the selection
				// becomes -1.
				for (int i = 0; i < colorSamples.Length; i++) {
					if (colorSamples[i].Equals(value) == false)
						continue;
					SelectedIndex = i;
					return;
				}
				SelectedIndex = -1;
			}
		}

		private void ClearCache() {
			if (bitmapCache == null)
				return;
			foreach (var item in bitmapCache) {
				if (item != null)
					item.Dispose();
			}
			bitmapCache = null;
		}
		private Bitmap GetDesignSample(int index) {
			Bitmap bmp = null;
			// A cached image is returned as is, so each sample is rendered once per cache.
			if (bitmapCache[index] != null)
				return bitmapCache[index];

			var itemSize = this.ItemSize;
			bmp = new Bitmap(itemSize.Width, this.ItemSize.Height, PixelFormat.Format32bppArgb);
			// Stored before drawing, so ClearCache disposes it along with the others.
			bitmapCache[index] = bmp;

			using (var g = Graphics.FromImage(bmp)) {
				g.DrawRectangle(Pens.LightGray, 0, 0, this.ItemSize.Width - 1, this.ItemSize.Height - 1);
				var rect = new Rectangle(0, 0, this.ItemSize.Width, this.ItemSize.Height);
				rect.Inflate(-4, -4);

				var colorSample = colorSamples[index];
				var effectData = new TextArt3DData() {
					SurfaceColor = colorSample.SurfaceColor,
					SideColor = colorSample.SideColor,
					EdgeColor = colorSample.EdgeColor,
					Text = "あいうえお",
				};
				// PrepareRender runs before Get2DBounds so the bounds reflect the prepared text.
				var rndr = new Renderer(effectData);
				rndr.PrepareRender();
				var bounds = rndr.Get2DBounds();
				var fitRect = Extension.GetMaxRect(rect, bounds.Size.ToSize(), true);

				// The origin moves to the tile centre, and the scale is fit size over render
				// bounds: bounds 200 wide fitted into 100 give 0.5.
				g.TranslateTransform(bmp.Width / 2, bmp.Height / 2);
				g.ScaleTransform(fitRect.Width / bounds.Width, fitRect.Height / bounds.Height);
				rndr.Render(g);
			}
			return bmp;
		}

		// Base methods
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// Always a 2x2 page, reapplied after each resize.
			this.ItemCountPerPage = new Size(2, 2);
		}
		/// <summary>
		/// Focus is taken before selecting, so clicks also move keyboard focus to the view.
		/// </summary>
		protected override void OnItemClick(int index) {
			this.Focus();
			SelectedIndex = index;
		}
		protected override void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool push) {
			var image = GetDesignSample(index);

			bool isSelected = selectedIndex == index;
			if (isSelected) {
				using (var br = new SolidBrush(Color.FromArgb(255, 237, 116)))
					g.FillRectangle(br, rect);
			}

			g.DrawImage(image, rect.Location);

			// Frame colours: a pressed, unselected tile gets orange, a hovered one red, and a
			// selected one orange.
			if (push || hover || isSelected) {
				Color color = Color.Red;
				if (push && isSelected == false) {
					color = Color.FromArgb(255, 153, 0);
				} else if (hover) {
					color = Color.FromArgb(255, 0, 0);
				} else if (isSelected) {
					color = Color.FromArgb(255, 153, 0);
				}
				using (var pn = new Pen(color, 2)) {
					// An inset pen keeps the 2-pixel frame inside the tile rectangle.
					pn.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
					g.DrawRectangle(pn, rect);
				}
			}
		}
		/// <summary>
		/// Disposing releases every cached tile image.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				ClearCache();
			}
			base.Dispose(disposing);
		}
	}
}
