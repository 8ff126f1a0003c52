using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeRo.Common.Drawing;

namespace TelbeRo.Cube.Common.Drawing.ImageEffects {
	/// <summary>
	/// 効果 (白黒、セピア、ミニチュア、フレア、ぼかし) をチェックするタイルです。クリックするたびにチェックが入れ替わります。
	/// </summary>
	public class EffectTileView : TelbeRo.Common.Forms.TileView {
		private RectangularDropShadow shadow = new RectangularDropShadow(4, 0.25f);
		private List<EffectItem> items = new List<EffectItem>();
		private bool liteMode;

		public EffectTileView() {
			this.ViewPadding = new Size(4, 4);
			this.ItemInterval = new Size(4, 4);
			this.Count = 0;
			this.EnableScroll = false;
		}

		/// <summary>
		/// Lite mode lays the tiles out in one row of four, as the lite trimming tiles; full mode in rows of three.
		/// </summary>
		[Browsable(true)]
		public bool LiteMode {
			get { return liteMode; }
			set {
				liteMode = value;
				this.ItemCountPerPage = liteMode ? new Size(4, 1) : new Size(3, 2);
			}
		}

		/// <summary>
		/// タイルのチェックがクリックで変わったときに発生します。
		/// </summary>
		internal event Action<EffectItem> ItemCheckedChanged;

		/// <summary>
		/// タイルを最後に加えます。
		/// </summary>
		internal void AddItem(EffectItem item) {
			items.Add(item);
			this.Count = items.Count;
			this.Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			this.ItemCountPerPage = liteMode ? new Size(4, 1) : new Size(3, 2);
		}

		protected override void OnItemClick(int index) {
			if (index < 0 || index >= items.Count)
				return;
			EffectItem item = items[index];
			item.Checked = !item.Checked;
			if (ItemCheckedChanged != null)
				ItemCheckedChanged(item);
			// A handler may clear another tile (grayscale and sepia exclude each other), so every tile is redrawn.
			this.Invalidate();
		}

		protected override void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool push) {
			if (index < 0 || index >= items.Count)
				return;
			EffectItem item = items[index];
			// As in TrimmingTileView: a checked or pressed tile is orange, with a shadowed white label inside.
			using (var brush = new SolidBrush((item.Checked || push) ? Color.FromArgb(255, 153, 0) : this.BackColor)) {
				g.FillRectangle(brush, rect);
			}
			var bodyRect = rect.Deflate(3);
			shadow.Render(g, bodyRect);
			var labelRect = new Rectangle(bodyRect.X, bodyRect.Y, bodyRect.Width - 1, bodyRect.Height - 1);
			g.FillRectangle(Brushes.White, labelRect);
			using (var pen = new Pen(Color.FromArgb(0xcc, 0xcc, 0xcc)))
				g.DrawRectangle(pen, labelRect);
			using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			using (var font = new Font("ＭＳ Ｐゴシック", 9)) {
				g.DrawString(item.Text, font, Brushes.Black, labelRect, format);
			}
			if (hover) {
				using (var pen = new Pen(Color.FromArgb(247, 68, 0), 2))
					g.DrawRectangle(pen, rect.Deflate(1, 1, 1, 1));
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
				TelbeRo.Common.Utility.ReleaseObj(ref shadow);
			base.Dispose(disposing);
		}
	}
}
