/*
 * Draws text as a grid of blocks, one character per block, and offers a tile picker for text-art
 * designs. ShapeRenderer places blocks in rows (horizontal) or in columns (vertical). Behind each
 * character it paints a decorated square or circle, then centres the character on the block in
 * white. Each shape is drawn in its own fixed design space and scaled to the block. The circle's
 * highlight is the overlap of two circles, whose crossing points GetCrossPoints finds.
 * DesignTileView draws one sample per DesignID into a cached bitmap through
 * Renderer.CreateMetafile, and raises SelectedDesignChanged when the selection moves.
 */
using System;
using System.Drawing;
using TelbeRo;
using TelbeRo.Cube.Common;
using TelbeRo.Common.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using TelbeRo.Common.Collections;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
	internal class ShapeRenderer : BaseRenderer
	{
		private ShapeKind shapeKind;
		/// <summary>
		/// Edge length of each square block. interval is the gap added between neighbouring blocks.
		/// </summary>
		private float blockSize;
		private float interval;

		internal ShapeRenderer(TextArt2DData data, ShapeKind shapeKind, float blockSize, float interval)
			: base(data)
		{
			this.shapeKind = shapeKind;
			this.blockSize = blockSize;
			this.interval = interval;
		}

		protected override void RenderHorizontal(Graphics g, StringFormat sf, Font font, string[] texts)
		{
			// Rows go downward and characters go rightward. With blockSize 40 and interval 5, the
			// third character of a line starts at x = 90. i counts characters across all lines,
			// not within one line.
			float y = 0;
			int i = 0;
			foreach (string line in texts)
			{
				float x = 0;
				foreach (char c in line)
				{
					RenderOneBlock(g, sf, font, c.ToString(), i++, new RectangleF(x, y, blockSize, blockSize));
					x += blockSize + interval;
				}
				y += blockSize + interval;
			}
		}

		protected override void RenderVertical(Graphics g, StringFormat sf, Font font, string[] texts)
		{
			float x = 0;
			int i = 0;
			foreach (string line in texts)
			{
				float y = 0;
				foreach (char c in line)
				{
					RenderOneBlock(g, sf, font, c.ToString(), i++, new RectangleF(x, y, blockSize, blockSize));
					y += blockSize + interval;
				}
				// Each later line becomes a column further left, at negative x, while characters
				// run downward within a column.
				x -= blockSize + interval;
			}
		}

		private void RenderOneBlock(Graphics g, StringFormat sf, Font font, string str, int index, RectangleF dest)
		{
			// Any other ShapeKind draws no shape, only the character.
			switch (shapeKind)
			{
				case ShapeKind.Rectangle:
					RenderSquare(g, dest); break;
				case ShapeKind.Circle:
					RenderCircle(g, dest); break;
			}
			// The text is measured at the origin so that its box can be centred on the block's
			// centre.
			var sz = g.MeasureString(str, font, PointF.Empty, sf);
			g.DrawString(str, font, Brushes.White, dest.GetCenterX() - sz.Width / 2, dest.GetCenterY() - sz.Height / 2, sf);
		}

		private static void RenderSquare(Graphics g, RectangleF rc)
		{
			using (var orgMtx = g.Transform)
			{
				g.TranslateTransform(rc.Left, rc.Top);
				// The square is drawn in a 292-unit space, and this scale maps it onto the block;
				// a 73-pixel block gives a factor of 0.25. The shadow fill starts at 8, so it
				// reaches 300 and overhangs the block on the right and bottom.
				g.ScaleTransform(rc.Width / 292, rc.Height / 292);

				// The pixel offset mode and the transform are both restored at the end, so the
				// caller's Graphics settings are unchanged afterwards.
				var pxCache = g.PixelOffsetMode;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;

				using (var undersqrBrs = new SolidBrush(Color.FromArgb(7, 49, 144)))
				{
					g.FillRectangle(undersqrBrs, 8, 8, 292, 292);
				}

				var toprec = new Rectangle(0, 0, 292, 138);
				using (var topsqrBrs = new LinearGradientBrush(toprec, Color.FromArgb(81, 173, 224), Color.FromArgb(66, 152, 209), LinearGradientMode.Vertical))
				{
					g.FillRectangle(topsqrBrs, toprec);
				}

				// These points trace the wavy edge between the light upper band and the darker
				// lower area. The path follows the curve, goes down the right edge, runs along the
				// bottom and returns up the left edge.
				var hilight = new[] { new Point(0, 119), new Point(36, 130), new Point(73, 136), new Point(109, 136), new Point(146, 129), new Point(182, 116), new Point(219, 105), new Point(255, 102), new Point(292, 110) };
				using (var gp = new GraphicsPath())
				using (var hilBrs = new LinearGradientBrush(
					new Rectangle(0, 102, 292, 190), Color.FromArgb(43, 139, 203), Color.FromArgb(0, 84, 166), LinearGradientMode.Vertical))
				{
					gp.StartFigure();
					gp.AddCurve(hilight);
					gp.AddLine(hilight[hilight.Length - 1], new Point(292, 292));
					gp.AddLine(new Point(292, 292), new Point(0, 292));
					gp.AddLine(new Point(0, 292), hilight[0]);
					gp.CloseFigure();
					g.FillPath(hilBrs, gp);
				}

				g.PixelOffsetMode = pxCache;
				g.Transform = orgMtx;
			}
		}

		private static void RenderCircle(Graphics g, RectangleF rc)
		{
			using (var orgMtx = g.Transform)
			{
				g.TranslateTransform(rc.Left, rc.Top);
				// The circle uses a 71-unit space; the solid ellipse offset by 2.5 units shows as
				// a shadow under the gradient disc.
				g.ScaleTransform(rc.Width / 71, rc.Height / 71);

				using (var bg1 = new SolidBrush(Color.FromArgb(234, 84, 32)))
				{
					g.FillEllipse(bg1, 2.5f, 2.5f, 71, 71);
				}
				using (var bg2 = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, 71), Color.FromArgb(237, 115, 30), Color.FromArgb(237, 109, 30)))
				{
					g.FillEllipse(bg2, 0, 0, 71, 71);
				}

				var small = new Circle(new PointF(35.5f, 35.5f), 34.5f);
				// The big circle's centre sits 60 above the small one, at y = -24.5 with radius
				// 60, so its lower edge reaches y = 35.5, the disc's middle. The lens shared by
				// both circles is the highlight.
				var big = new Circle(new PointF(small.Center.X, small.Center.Y + -60), 60);

				using (var gp = CreateCircleHilightPath(small, big))
				{
					// An angle of 90 makes the gradient run from top to bottom of the highlight's
					// bounds.
					using (var brs = new LinearGradientBrush(gp.GetBounds(), Color.FromArgb(245, 172, 75), Color.FromArgb(241, 138, 75), 90))
					{
						g.FillPath(brs, gp);
					}
				}

				g.Transform = orgMtx;
			}
		}

		internal static GraphicsPath CreateCircleHilightPath(Circle small, Circle big)
		{
			// GetCrossPoints returns null when the circles do not cross, so callers must pass two
			// circles that intersect at two points.
			var pt = GetCrossPoints(small.Center, small.Radius, big.Center, big.Radius);

			var a1 = small.Center.GetAngle(pt[0]);
			var a2 = small.Center.GetAngle(pt[1]);
			var b1 = big.Center.GetAngle(pt[0]);
			var b2 = big.Center.GetAngle(pt[1]);

			var ret = new GraphicsPath();
			// The path takes an arc on the small circle between the two crossing points, then an
			// arc on the big circle. CloseAllFigures joins them into one closed outline.
			ret.AddArc(small.Rect, -a2, a2 - a1);
			ret.AddArc(big.Rect, -b1, -b2 + b1);
			ret.CloseAllFigures();

			return ret;
		}

		private static PointF[] GetCrossPoints(PointF center1, double radius1, PointF center2, double radius2)
		{
			// e is the distance between the centres. There are no crossing points when the circles
			// are further apart than their radii allow, or when one lies wholly inside the other.
			double e = Math.Sqrt(Math.Pow(center1.X - center2.X, 2.0) + Math.Pow(center1.Y - center2.Y, 2.0));
			if (e > radius1 + radius2)
			{
				return null;
			}
			if (e < Math.Abs(radius1 - radius2))
			{
				return null;
			}
			// The law of cosines gives the angle at center1 between the line of centres and each
			// crossing point. For radii 3 and 4 with e = 5, the cosine is (9 + 25 - 16) / 30 =
			// 0.6, so tmp1 is about 0.927 radians.
			double cos_val = (Math.Pow(radius1, 2.0) + Math.Pow(e, 2.0) - Math.Pow(radius2, 2.0)) / (2 * radius1 * e);
			double tmp1 = Math.Acos(cos_val);
			double dx = center2.X - center1.X;
			double dy = center2.Y - center1.Y;
			double baseAngle = 0.0;
			// baseAngle is the direction from center1 to center2. A vertical line of centres is
			// handled separately because dy / dx would divide by zero: positive dy gives π/2 and
			// negative dy gives 3π/2. Identical centres return null.
			if (dx == 0.0)
			{
				if (dy > 0.0)
				{
					baseAngle = 1.5707963267948966;
				}
				else if (dy < 0.0)
				{
					baseAngle = 4.71238898038469;
				}
				else
				{
					return null;
				}
			}
			else
			{
				baseAngle = Math.Atan(dy / dx);
				// Atan only returns values between -π/2 and π/2, so π is added when center2 lies
				// to the left, putting the angle in the right half-plane.
				if (dx < 0.0)
				{
					baseAngle += 3.141592653589793;
				}
			}
			PointF point;
			point = default(PointF);
			PointF point2;
			point2 = default(PointF);
			// The two crossing points lie on circle 1 at baseAngle plus and minus tmp1.
			point.X = (Single)(center1.X + radius1 * Math.Cos(baseAngle + tmp1));
			point.Y = (Single)(center1.Y + radius1 * Math.Sin(baseAngle + tmp1));
			point2.X = (Single)(center1.X + radius1 * Math.Cos(baseAngle - tmp1));
			point2.Y = (Single)(center1.Y + radius1 * Math.Sin(baseAngle - tmp1));

			return new PointF[] { point, point2 };
		}

		internal class Circle
		{
			internal PointF Center;
			internal float Radius;

			internal Circle(PointF center, float radius)
			{
				this.Center = center;
				this.Radius = radius;
			}

			internal RectangleF Rect
			{
				// The circle's bounding square, which AddArc needs.
				get { return new RectangleF(Center.X - Radius, Center.Y - Radius, Radius * 2, Radius * 2); }
			}
		}
	}

	internal class DesignTileView : TileView
	{
		/// <summary>
		/// Holds one sample bitmap per design, built at the current ItemSize the first time it is
		/// requested and disposed together with the control.
		/// </summary>
		private DisposableDictionary<DesignID, Bitmap> cache = new DisposableDictionary<DesignID, Bitmap>();
		private DesignID selectedDesignID;
		private EventHandler ol;

		public DesignTileView()
		{
			ViewPadding = new Size(4, 4);
			ItemInterval = new Size(4, 4);
			// One tile per DesignID name; tile indexes are cast straight to DesignID.
			Count = Enum.GetNames(typeof(DesignID)).Length;
		}

		internal DesignID SelectedDesign
		{
			get { return selectedDesignID; }
			set
			{
				// Redraws the old tile and the new tile so the highlight moves, scrolls the new
				// tile into view, and then raises SelectedDesignChanged with null event arguments.
				if (selectedDesignID != value)
				{
					var prev = selectedDesignID;
					selectedDesignID = value;

					DrawItem((int)prev);
					DrawItem((int)selectedDesignID);
					EnsureVisible((int)value);

					if (ol != null)
					{
						ol(this, null);
					}
				}
			}
		}

		internal event EventHandler SelectedDesignChanged
		{
			add { ol += value; }
			remove { ol -= value; }
		}

		private Bitmap GetDesignSample(int index)
		{
			Bitmap bmp = null;

			var dID = (DesignID)index;

			if (cache.TryGetValue(dID, out bmp)) { return bmp; }

			bmp = new Bitmap(ItemSize.Width, ItemSize.Height, PixelFormat.Format32bppArgb);
			// The bitmap is cached before it is drawn on, and later calls reuse it unchanged.
			cache.Add(dID, bmp);

			using (var g = Graphics.FromImage(bmp))
			{
				var rect = new Rectangle(0, 0, ItemSize.Width, ItemSize.Height);
				// A one-pixel light gray frame is drawn first, and the rectangle shrinks by one
				// pixel so that the metafile drawn through GetMaxRect stays inside the frame.
				g.DrawRectangle(Pens.LightGray, 0, 0, ItemSize.Width - 1, ItemSize.Height - 1);
				rect.Inflate(-1, -1);
				using (var mf = Renderer.CreateMetafile(new TextArt2DData { DesignID = dID }))
				{
					g.DrawImage(mf, rect.GetMaxRect(mf.Size, true));
				}
			}

			return bmp;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The page size is set back to Size(2, 5) on every resize.
			ItemCountPerPage = new Size(2, 5);
		}

		protected override void OnItemClick(int index)
		{
			this.Focus();
			this.SelectedDesign = (DesignID)index;
		}

		protected override void OnDrawItem(int index, Graphics g, Rectangle rect, bool hover, bool push)
		{
			var img = GetDesignSample(index);
			bool selected = this.SelectedDesign == (DesignID)index;
			if (selected)
			{
				using (var b = new SolidBrush(Color.FromArgb(255, 237, 116)))
				{
					g.FillRectangle(b, rect);
				}
			}
			g.DrawImage(img, rect.Location);
			if (push || hover || selected)
			{
				var c = Color.Red;
				// Pressing an unselected tile gives orange. Otherwise hovering gives red, and a
				// selected tile without hover gives orange.
				if (push && !selected) { c = Color.FromArgb(255, 153, 0); }
				else if (hover) { c = Color.FromArgb(255, 0, 0); }
				else if (selected) { c = Color.FromArgb(255, 153, 0); }
				using (var p = new Pen(c, 2))
				{
					// An inset pen keeps the 2-pixel border inside the tile's rectangle.
					p.Alignment = PenAlignment.Inset;
					g.DrawRectangle(p, rect);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes every cached sample bitmap along with the control.
				cache.DisposeAllElements();
			}
			base.Dispose(disposing);
		}
	}
}
