/*
 * Turns TextArt2D data into drawings: CreateMetafile records into an EMF+ metafile, and Render
 * picks a hard-coded style by design ID and draws it on any Graphics. Most designs configure a
 * GeneralRenderer with a text brush, up to two edges with sizes and brushes, and optional shadows
 * with offsets, then call its Render. Designs that share a layout and differ only in colors go
 * through the private helpers, and a few use BoldRenderer or ShapeRenderer instead. Each call
 * builds its renderer fresh from data, so no state is kept between calls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace TelbeRo.Cube.Common.Drawing.TextArt2D
{
	/// <summary>
	/// Class for rendering TextArt2D.
	/// </summary>
	internal class Renderer
	{

		/// <summary>
		/// Create a Metafile of TextArt2D.
		/// </summary>
		/// <param name="data">TextArt2D</param>
		/// <returns>Metafile</returns>
		internal static Metafile CreateMetafile(TextArt2DData data)
		{
            // The metafile is recorded into this in-memory stream rather than into a file.
            using (MemoryStream ms = new MemoryStream())
            {
                // A Graphics for a zero window handle supplies the reference device context, which
                // the metafile constructor needs, so the handle can be released right after
                // construction.
                using (Graphics g = Graphics.FromHwndInternal(IntPtr.Zero))
                {
                    IntPtr hdc = g.GetHdc();
                    // EmfPlusOnly writes only EMF+ records, with no plain EMF fallback records.
                    Metafile metafile = new Metafile(ms, hdc, EmfType.EmfPlusOnly);
                    g.ReleaseHdc(hdc);

                    using (Graphics g2 = Graphics.FromImage(metafile))
                    {
                        // Both axes are scaled by the same factor before drawing, so every size
                        // and offset set in Render is enlarged equally in the recorded metafile.
                        g2.ScaleTransform(2.66666675f, 2.66666675f);
                        Render(g2, data);
                    }

                    // The recording Graphics has already been disposed here, which finishes the
                    // recording; the caller owns the returned metafile and must dispose it.
                    return metafile;
                }
            }
		}

		/// <summary>
		/// Render TextArt2D.
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="data">TextArt2D</param>
		internal static void Render(Graphics g, TextArt2DData data)
		{
			// Each case builds a new renderer from data, and a design ID with no case falls to
			// default and draws nothing.
			switch (data.DesignID)
			{
				case DesignID.D000:
					GeneralRenderer D000_Renderer = new GeneralRenderer(data);

					// A two-color gradient fill with a white 4-unit Edge1 and a 7-unit Edge2; in
					// every design here that sets both edges, Edge2 has the larger size.
					D000_Renderer.TextBrushAttribute.SetGradation(Color.FromArgb(43, 152, 213), Color.FromArgb(33, 90, 169));

					D000_Renderer.Edge1.Size = 4.0f;
					D000_Renderer.Edge1.BrushAttribute.SetSolid(Color.White);

					D000_Renderer.Edge2.Size = 7.0f;
					D000_Renderer.Edge2.BrushAttribute.SetSolid(Color.FromArgb(232, 64, 145));

					D000_Renderer.Render(g);

					break;

				case DesignID.D001:
					GeneralRenderer D001_Renderer = new GeneralRenderer(data);

					// Edge2 is left as GeneralRenderer sets it, and Edge1 instead gets a shadow
					// offset 3 units on both axes.
					D001_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(51, 161, 219));

					D001_Renderer.Edge1.Size = 5.0f;
					D001_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(255, 227, 59));
					D001_Renderer.Edge1.Shadow.Offset = new SizeF(3.0f, 3.0f);
					D001_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(31, 42, 102));

					D001_Renderer.Render(g);

					break;

				case DesignID.D002:
					GeneralRenderer D002_Renderer = new GeneralRenderer(data);

					// D002 to D006 share 3-unit and 6-unit solid edges and differ only in colors,
					// except that D006 fills Edge2 with a gradient.
					D002_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(255, 241, 0));

					D002_Renderer.Edge1.Size = 3.0f;
					D002_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(231, 26, 33));

					D002_Renderer.Edge2.Size = 6.0f;
					D002_Renderer.Edge2.BrushAttribute.SetSolid(Color.White);

					D002_Renderer.Render(g);

					break;

				case DesignID.D003:
					GeneralRenderer D003_Renderer = new GeneralRenderer(data);

					D003_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(230, 0, 18));

					D003_Renderer.Edge1.Size = 3.0f;
					D003_Renderer.Edge1.BrushAttribute.SetSolid(Color.White);

					D003_Renderer.Edge2.Size = 6.0f;
					D003_Renderer.Edge2.BrushAttribute.SetSolid(Color.FromArgb(0, 78, 162));

					D003_Renderer.Render(g);

					break;

				case DesignID.D004:
					GeneralRenderer D004_Renderer = new GeneralRenderer(data);

					D004_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(255, 241, 0));

					D004_Renderer.Edge1.Size = 3.0f;
					D004_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(231, 26, 33));

					D004_Renderer.Edge2.Size = 6.0f;
					D004_Renderer.Edge2.BrushAttribute.SetSolid(Color.FromArgb(0, 78, 162));

					D004_Renderer.Render(g);

					break;

				case DesignID.D005:
					GeneralRenderer D005_Renderer = new GeneralRenderer(data);

					D005_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(244, 180, 208));

					D005_Renderer.Edge1.Size = 3.0f;
					D005_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(231, 51, 87));

					D005_Renderer.Edge2.Size = 6.0f;
					D005_Renderer.Edge2.BrushAttribute.SetSolid(Color.FromArgb(84, 31, 127));

					D005_Renderer.Render(g);

					break;

				case DesignID.D006:
					GeneralRenderer D006_Renderer = new GeneralRenderer(data);

					D006_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(255, 225, 20));

					D006_Renderer.Edge1.Size = 3.0f;
					D006_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(237, 109, 0));

					D006_Renderer.Edge2.Size = 6.0f;
					D006_Renderer.Edge2.BrushAttribute.SetGradation(Color.FromArgb(60, 175, 52), Color.FromArgb(49, 127, 57));

					D006_Renderer.Render(g);

					break;

				case DesignID.D007:
					// D007 to D010 differ only in the three colors passed; D009 passes the same
					// color twice, so its Edge2 matches the gradient's end color.
					RenderD007(g, data,
						Color.FromArgb(29, 172, 228),
						Color.FromArgb(0, 78, 162),
						Color.FromArgb(0, 84, 167));
					break;

				case DesignID.D008:
					RenderD007(g, data,
						Color.FromArgb(110, 185, 43),
						Color.FromArgb(34, 148, 58),
						Color.FromArgb(0, 105, 62));
					break;

				case DesignID.D009:
					RenderD007(g, data,
						Color.FromArgb(243, 152, 0),
						Color.FromArgb(234, 84, 19),
						Color.FromArgb(234, 84, 19));
					break;

				case DesignID.D010:
					RenderD007(g, data,
						Color.FromArgb(234, 82, 78),
						Color.FromArgb(230, 0, 18),
						Color.FromArgb(215, 13, 25));
					break;

				case DesignID.D011:
					GeneralRenderer D011_Renderer = new GeneralRenderer(data);

					// The fill runs from the given color to white, with a 2-unit edge shadowed 2
					// units on both axes.
					D011_Renderer.TextBrushAttribute.SetGradation(Color.FromArgb(129, 192, 234), Color.White);

					D011_Renderer.Edge1.Size = 2.0f;
					D011_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(0, 78, 162));
					D011_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D011_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(174, 208, 238));

					D011_Renderer.Render(g);

					break;

				case DesignID.D012:
					GeneralRenderer D012_Renderer = new GeneralRenderer(data);

					// A rainbow fill, and Edge2's shadow uses the same color as Edge2 itself,
					// offset 2.5 units on both axes.
					D012_Renderer.TextBrushAttribute.SetRainbow();

					D012_Renderer.Edge1.Size = 4.0f;
					D012_Renderer.Edge1.BrushAttribute.SetSolid(Color.White);

					D012_Renderer.Edge2.Size = 6.0f;
					D012_Renderer.Edge2.BrushAttribute.SetSolid(Color.FromArgb(230, 0, 18));

					D012_Renderer.Edge2.Shadow.Offset = new SizeF(2.5f, 2.5f);
					D012_Renderer.Edge2.Shadow.BrushAttribute.SetSolid(Color.FromArgb(230, 0, 18));

					D012_Renderer.Render(g);

					break;

				case DesignID.D013:
					GeneralRenderer D013_Renderer = new GeneralRenderer(data);

					// D013 and D016 share a 4-unit edge with the same gray shadow offset 2 units
					// and differ only in fill and edge colors.
					D013_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(234, 84, 4));

					D013_Renderer.Edge1.Size = 4.0f;
					D013_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(255, 247, 153));
					D013_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D013_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(137, 137, 137));

					D013_Renderer.Render(g);

					break;

				case DesignID.D014:
					GeneralRenderer D014_Renderer = new GeneralRenderer(data);

					// Besides the edge shadow, the text itself gets a shadow offset 1.3 units;
					// D015 repeats this design except for its fill.
					D014_Renderer.TextBrushAttribute.SetSolid(Color.White);
					D014_Renderer.TextShadow.Offset = new SizeF(1.3f, 1.3f);
					D014_Renderer.TextShadow.BrushAttribute.SetSolid(Color.FromArgb(99, 51, 22));

					D014_Renderer.Edge1.Size = 5.0f;
					D014_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(240, 130, 0));
					D014_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D014_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(130, 66, 0));

					D014_Renderer.Render(g);

					break;

				case DesignID.D015:
					GeneralRenderer D015_Renderer = new GeneralRenderer(data);

					// White is held from stop 0.0 to 0.5 and then blends into the last color by
					// 1.0, so only the second half of the gradient range changes color.
					D015_Renderer.TextBrushAttribute.SetGradationCustom(new GradColor[]
					{
						new GradColor(0.0f, Color.White),
						new GradColor(0.5f, Color.White),
						new GradColor(1.0f, Color.FromArgb(255,242,29)),
					});
					D015_Renderer.TextShadow.Offset = new SizeF(1.3f, 1.3f);
					D015_Renderer.TextShadow.BrushAttribute.SetSolid(Color.FromArgb(99, 51, 22));

					D015_Renderer.Edge1.Size = 5.0f;
					D015_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(240, 130, 0));
					D015_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D015_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(130, 66, 0));

					D015_Renderer.Render(g);

					break;

				case DesignID.D016:
					GeneralRenderer D016_Renderer = new GeneralRenderer(data);

					D016_Renderer.TextBrushAttribute.SetSolid(Color.FromArgb(0, 91, 172));

					D016_Renderer.Edge1.Size = 4.0f;
					D016_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(209, 225, 244));
					D016_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D016_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(137, 137, 137));

					D016_Renderer.Render(g);

					break;

				case DesignID.D017:
					GeneralRenderer D017_Renderer = new GeneralRenderer(data);

					// D017 and D018 pair up the way D014 and D015 do, with other colors: a solid
					// white fill against a white-to-color custom gradient.
					D017_Renderer.TextBrushAttribute.SetSolid(Color.White);
					D017_Renderer.TextShadow.Offset = new SizeF(1.3f, 1.3f);
					D017_Renderer.TextShadow.BrushAttribute.SetSolid(Color.FromArgb(31, 44, 92));

					D017_Renderer.Edge1.Size = 5.0f;
					D017_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(0, 91, 172));
					D017_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D017_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(0, 43, 97));

					D017_Renderer.Render(g);

					break;

				case DesignID.D018:
					GeneralRenderer D018_Renderer = new GeneralRenderer(data);

					D018_Renderer.TextBrushAttribute.SetGradationCustom(new GradColor[]
					{
						new GradColor(0.0f, Color.White),
						new GradColor(0.5f, Color.White),
						new GradColor(1.0f, Color.FromArgb(187,205,234)),
					});
					D018_Renderer.TextShadow.Offset = new SizeF(1.3f, 1.3f);
					D018_Renderer.TextShadow.BrushAttribute.SetSolid(Color.FromArgb(31, 44, 92));

					D018_Renderer.Edge1.Size = 5.0f;
					D018_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(0, 91, 172));
					D018_Renderer.Edge1.Shadow.Offset = new SizeF(2.0f, 2.0f);
					D018_Renderer.Edge1.Shadow.BrushAttribute.SetSolid(Color.FromArgb(0, 43, 97));

					D018_Renderer.Render(g);

					break;

				case DesignID.D019:
					// D019 to D022 differ only in the five colors passed to RenderD019.
					RenderD019(g, data,
						Color.FromArgb(226, 234, 151),
						Color.FromArgb(168, 207, 106),
						Color.FromArgb(127, 190, 38),
						Color.FromArgb(28, 158, 59),
						Color.FromArgb(182, 213, 106));
					break;

				case DesignID.D020:
					RenderD019(g, data,
						Color.FromArgb(251, 230, 236),
						Color.FromArgb(240, 157, 179),
						Color.FromArgb(234, 104, 144),
						Color.FromArgb(232, 67, 126),
						Color.FromArgb(249, 209, 211));
					break;

				case DesignID.D021:
					RenderD019(g, data,
						Color.FromArgb(255, 240, 149),
						Color.FromArgb(247, 183, 86),
						Color.FromArgb(242, 151, 27),
						Color.FromArgb(235, 97, 0),
						Color.FromArgb(251, 202, 90));
					break;

				case DesignID.D022:
					RenderD019(g, data,
						Color.FromArgb(210, 236, 250),
						Color.FromArgb(54, 160, 218),
						Color.FromArgb(38, 143, 207),
						Color.FromArgb(0, 78, 162),
						Color.FromArgb(174, 208, 238));
					break;

				case DesignID.D023:
					// D023 to D026 use BoldRenderer with a two-color gradient, and only the colors
					// differ.
					RenderD023(g, data,
						Color.FromArgb(156, 201, 43),
						Color.FromArgb(34, 151, 59));
					break;

				case DesignID.D024:
					RenderD023(g, data,
						Color.FromArgb(236, 109, 85),
						Color.FromArgb(230, 13, 23));
					break;

				case DesignID.D025:
					RenderD023(g, data,
						Color.FromArgb(250, 190, 26),
						Color.FromArgb(236, 101, 16));
					break;

				case DesignID.D026:
					RenderD023(g, data,
						Color.FromArgb(29, 184, 238),
						Color.FromArgb(3, 93, 172));
					break;

				case DesignID.D027:
					// The shape designs pass a shape kind and two numbers straight to
					// ShapeRenderer, and no brushes or edges are configured here.
					ShapeRenderer D027_Renderer = new ShapeRenderer(data, ShapeKind.Rectangle, 67.0f, 9.0f);

					D027_Renderer.Render(g);
					break;

				case DesignID.D028:
					ShapeRenderer D028_Renderer = new ShapeRenderer(data, ShapeKind.Circle, 71.0f, 4.0f);

					D028_Renderer.Render(g);
					break;

				case DesignID.D029:
					// D029 and D030 differ only in the five colors given to RenderD029.
					RenderD029(g, data,
						Color.FromArgb(255, 231, 135),
						Color.FromArgb(233, 181, 0),
						Color.FromArgb(169, 106, 35),
						Color.FromArgb(211, 160, 3),
						Color.FromArgb(66, 37, 14));
					break;

				case DesignID.D030:
					RenderD029(g, data,
						Color.FromArgb(227, 227, 227),
						Color.FromArgb(138, 138, 138),
						Color.FromArgb(90, 90, 90),
						Color.FromArgb(149, 149, 149),
						Color.FromArgb(75, 73, 72));
					break;

				case DesignID.D031:
					GeneralRenderer D031_Renderer = new GeneralRenderer(data);
					// The fill comes from the tile named by this string rather than from a color.
					D031_Renderer.TextBrushAttribute.SetTile("tile00");

					D031_Renderer.Edge1.Size = 2.5f;
					D031_Renderer.Edge1.BrushAttribute.SetSolid(Color.FromArgb(234, 93, 134));

					// Edge2 is derived from Edge1, 2.5 + 1.5 = 4.0, and its brush is transparent,
					// so of Edge2 only its shadow, offset 1 unit, can show.
					D031_Renderer.Edge2.Size = D031_Renderer.Edge1.Size + 1.5f;
					D031_Renderer.Edge2.BrushAttribute.SetSolid(Color.Transparent);
					D031_Renderer.Edge2.Shadow.Offset = new SizeF(1.0f, 1.0f);
					D031_Renderer.Edge2.Shadow.BrushAttribute.SetSolid(Color.FromArgb(207, 1, 102));

					D031_Renderer.Render(g);
					break;

				// Unlisted IDs, including any added to DesignID without a case here, render
				// nothing and raise no error.
				default:
					break;
			}
		}

		/// <summary>
		/// Shared by D007 to D010: Color1 and Color2 form the fill gradient, and Color3 colors both
		/// the 4-unit Edge2 and its shadow offset 2 units, next to a 3-unit white Edge1.
		/// </summary>
		private static void RenderD007(Graphics g, TextArt2DData data, Color Color1, Color Color2, Color Color3)
		{
			GeneralRenderer D007_Renderer = new GeneralRenderer(data);

			D007_Renderer.TextBrushAttribute.SetGradation(Color1, Color2);

			D007_Renderer.Edge1.Size = 3.0f;
			D007_Renderer.Edge1.BrushAttribute.SetSolid(Color.White);

			D007_Renderer.Edge2.Size = 4.0f;
			D007_Renderer.Edge2.BrushAttribute.SetSolid(Color3);
			D007_Renderer.Edge2.Shadow.Offset = new SizeF(2.0f, 2.0f);
			D007_Renderer.Edge2.Shadow.BrushAttribute.SetSolid(Color3);

			D007_Renderer.Render(g);
		}

		/// <summary>
		/// Shared by D019 to D022: a four-stop fill, a 1-unit Edge1 in edgeColor and a 3-unit Edge2
		/// filled with shadowColor, with no shadow offset set.
		/// </summary>
		private static void RenderD019(Graphics g, TextArt2DData data, Color color1, Color color2, Color color3, Color edgeColor, Color shadowColor)
		{
			GeneralRenderer renderer = new GeneralRenderer(data);

			// The stops run from color1 at 0.0 to color2 at 0.5, then blend briefly to color3 by
			// 0.6, which holds flat to 1.0.
			renderer.TextBrushAttribute.SetGradationCustom(
				new GradColor[]
				{
					new GradColor(0.0f, color1),
					new GradColor(0.5f, color2),
					new GradColor(0.6f, color3),
					new GradColor(1.0f, color3)
				});

			renderer.Edge1.Size = 1.0f;
			renderer.Edge1.BrushAttribute.SetSolid(edgeColor);

			renderer.Edge2.Size = 3.0f;
			renderer.Edge2.BrushAttribute.SetSolid(shadowColor);

			renderer.Render(g);
		}

		/// <summary>
		/// Shared by D023 to D026: sets a Color1-to-Color2 gradient and an edge size of 2 units,
		/// with no separate edge brush.
		/// </summary>
		private static void RenderD023(Graphics g, TextArt2DData data, Color Color1, Color Color2)
		{
			BoldRenderer boldRenderer = new BoldRenderer(data);

			boldRenderer.BrushAttribute.SetGradation(Color1, Color2);
			boldRenderer.EdgeSize = 2.0f;

			boldRenderer.Render(g);
		}

		/// <summary>
		/// Shared by D029 and D030: a text fill and a text shadow offset 2 units, with no edges
		/// configured here.
		/// </summary>
		private static void RenderD029(Graphics g, TextArt2DData data, Color Color1, Color Color2, Color Color3, Color Color4, Color shadowColor)
		{
			GeneralRenderer renderer = new GeneralRenderer(data);

			// Color1 holds from 0.00 to 0.25 and blends to Color2 at 0.50; the 0.02 step to Color3
			// at 0.52 makes an almost abrupt change, and the fill then blends to Color4 at 0.70
			// and holds it to 1.00.
			renderer.TextBrushAttribute.SetGradationCustom(
				new GradColor[]
				{
					new GradColor(0.00f, Color1),
					new GradColor(0.25f, Color1),
					new GradColor(0.50f, Color2),
					new GradColor(0.52f, Color3),
					new GradColor(0.70f, Color4),
					new GradColor(1.00f, Color4),
				});

			renderer.TextShadow.Offset = new SizeF(2.0f, 2.0f);
			renderer.TextShadow.BrushAttribute.SetSolid(shadowColor);

			renderer.Render(g);
		}
	}
}
