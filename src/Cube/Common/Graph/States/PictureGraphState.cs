/*
 * Draws a picture graph, where each bar is a row or column of a tiled icon bitmap. Draw first sets
 * up the item labels and the value scale from the data. SetGraphLayout then splits the draw
 * rectangle into title, scale, item-label, legend and plot areas and stores them in fields.
 * DrawPictureGraph reads those fields and the scale's tick positions to draw the labels, scale,
 * title, dashed assist lines, the clipped icon bars, the frame and the legend. The calls must run
 * in that order, because layout needs the scale interval and the label count, and drawing needs
 * the layout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// A single-series graph state. Its layout and bar drawing take both the horizontal and the
	/// vertical orientation from GraphData.HorizontalGraph.
	/// </summary>
	class PictureGraphState : GraphState
	{
		/// <summary>
		/// One instance is reused across Draw calls. It supplies the label count for layout and one
		/// DrawAreaList rectangle per item, and the bar loops run over those rectangles.
		/// </summary>
		PictureGraphItem pictureGraphItem = new PictureGraphItem();

		/// <summary>
		/// Side padding is 1/64 of the draw width, so a 640 px wide rectangle gets 10 px on each
		/// side.
		/// </summary>
		const double paddingWidthPercent = (100d / 64d);	// ピクチャグラフ枠のレイアウトに使用する要素
		/// <summary>
		/// Top and bottom padding is 3% of the height, so 480 px gives 14 px (14.4 truncated).
		/// </summary>
		const double paddingHeightPercent = 3d;	// ピクチャグラフ枠のレイアウトに使用する要素
		/// <summary>
		/// Title band height as a percent of the draw height; 480 px gives 49 px. The horizontal
		/// layout reuses it for the scale strip.
		/// </summary>
		const double titleHeightPercent = 10.4166;	// ピクチャグラフのタイトル領域高の枠のレイアウトに使用する要素

		/// <summary>
		/// Item-label column width in the horizontal layout is one eighth of the draw width, e.g.
		/// 80 px of 640.
		/// </summary>
		const double itemWidthPercent = (100d / 8d);	// ピクチャグラフアイテム枠(アイテムラベル)のレイアウトに使用する要素
		/// <summary>
		/// Scale column width in the vertical layout is also one eighth of the draw width.
		/// </summary>
		const double scaleWidthPercent = (100d / 8d);	// ピクチャグラフのスケール枠のレイアウトに使用する要素
		/// <summary>
		/// Item-label strip height in the vertical layout is 12% of the draw height, e.g. 57 px of
		/// 480.
		/// </summary>
		const double itemHeightPercent = 12d;	// ピクチャグラフアイテム枠(アイテムラベル)のレイアウトに使用する要素

		/// <summary>
		/// Pixel gap to the left of the legend icon. It is added to the measured legend width and
		/// subtracted again in DrawLegend.
		/// </summary>
		const int legendLeftMargin = 5;

		/// <summary>
		/// Layout results written at the end of SetGraphLayout and read by the drawing methods.
		/// They stay empty until the first layout.
		/// </summary>
		Point titleAreaLocation = Point.Empty;
		Size titleAreaSize = Size.Empty;

		/// <summary>
		/// SetGraphLayout computes into a local of the same name and copies it here at the end.
		/// </summary>
		PointF legendLocation = Point.Empty;
		SizeF legendSize = Size.Empty;

		Point graphAreaLocation = Point.Empty;
		Size graphAreaSize = Size.Empty;

		public PictureGraphState()
		{
			// Clears the multi-series flag and sets the single-series flag on the inherited
			// attribute flags.
			AttrFlag &= ~AttributeFlag.MultiSeries;
			AttrFlag |= AttributeFlag.SingleSeries;
		}

		internal override void Draw(Graphics g, Rectangle rect, GraphData data)
		{
			// Layout reads DrawRect, not rect, so it must be set before SetGraphLayout runs.
			DrawRect = rect;

			// アイテムラベル
			pictureGraphItem.FontFace = FontFace;
			// Labels are loaded before layout because SetGraphLayout rounds the plot size using
			// ItemLabelList.Count.
			pictureGraphItem.SetItemData(data, (int)DrawFontSize);

			// スケール設定
			double dataMinValue;
			double dataMaxValue;

			// The out arguments come in max-then-min order.
			data.FindMaxMinData(out dataMaxValue, out dataMinValue);

			graphScale.DataMaxValue = dataMaxValue;
			graphScale.DataMinValue = dataMinValue;
			graphScale.Horizontal = data.HorizontalGraph;
			graphScale.FontFace = FontFace;
			graphScale.FontSize = (int)DrawFontSize;
			graphScale.UnitName = data.Unit;
			graphScale.ManualMaxValue = data.MaxValue;
			graphScale.ManualMinValue = data.MinValue;
			graphScale.ManualInterval = data.Interval;
			graphScale.IsAutoInterval = data.AutoInterval;
			graphScale.IsAutoMinMax = data.AutoMinMax;

			// Must run before SetGraphLayout, whose legend text is built from graphScale.Interval.
			graphScale.CalcScale();

			// Copies the auto flags back, since CalcScale may have changed them, so the data
			// reflects what the scale actually used.
			data.AutoInterval = graphScale.IsAutoInterval;
			data.AutoMinMax = graphScale.IsAutoMinMax;

			// 各種要素のレイアウト
			SetGraphLayout(data, g);

			// ピクチャグラフ描画
			using (var iconBmp = GraphUtility.GetIcon(data.PictureID))
			{
				// The icon is disposed after drawing by the using block; the bar and legend
				// methods only borrow it.
				DrawPictureGraph(g, rect, data, iconBmp);
			}
		}

		/// <summary>
		/// 各種要素のレイアウト
		/// </summary>
		/// <param name="data"></param>
		/// <param name="g"></param>
		internal void SetGraphLayout(GraphData data, Graphics g)
		{
			// Padding is truncated to whole pixels, e.g. 640x480 gives basePadding 10 and
			// basePaddingY 14.
			int basePadding = (int)(DrawRect.Width * paddingWidthPercent / 100d);
			int basePaddingY = (int)(DrawRect.Height * paddingHeightPercent / 100d);
			SizeF legendArea = Size.Empty;
			PointF legendLocation = DrawRect.Location;

			// 凡例領域計算
			if (data.LegendVisible)
			{
				// Integer arithmetic caps the legend at 40% of the width, e.g. 256 px of 640.
				var widthMax = DrawRect.Width * 40 / 100;

				var lagendStr = " = " + graphScale.Interval.ToString();
				var valueStrWidth = 0f;

				using (var gFont = new Font(FontFace, (int)DrawFontSize, GraphicsUnit.Pixel))
				{
					// Value = 10など
					valueStrWidth = g.MeasureString(lagendStr, gFont).Width;
					// One pixel of slack on the measured text width.
					valueStrWidth += 1;

					// 文字数から算出したアイコン領域
					valueStrWidth = (valueStrWidth * 100) / 75;
					valueStrWidth += legendLeftMargin;
				}

				// 最小値の調整
				var widthThreshold = valueStrWidth > widthMax ? widthMax : valueStrWidth;

				// アイコンの領域を高さと最小幅を考慮して確定
				legendArea = new SizeF(widthThreshold, DrawRect.Height - (basePaddingY * 2));

				// 凡例の位置確定
				legendLocation = new PointF(DrawRect.X + DrawRect.Width - legendArea.Width - basePadding, DrawRect.Y + basePaddingY);
			}

			// Areas start at DrawRect's corner with empty sizes. The title size stays empty when
			// there is neither a title nor a unit, so the other areas simply take its space.
			Point scaleAreaLocation = DrawRect.Location;
			Size scaleAreaSize = Size.Empty;
			Point titleAreaLocation = DrawRect.Location;
			Size titleAreaSize = Size.Empty;
			Point itemAreaLocation = DrawRect.Location;
			Size itemAreaSize = Size.Empty;
			Point graphAreaLocation = DrawRect.Location;
			Size graphAreaSize = Size.Empty;

			// Horizontal bars: the title is on top, the scale strip at the bottom, the item labels
			// in a left column and the plot to their right. The legend on the right is taken out
			// of every width.
			if (data.HorizontalGraph)
			{
				#region 横
				// タイトル位置( GraphTitleとUnitがどちらも未入力の場合は、タイトル領域を確保しない)
				titleAreaLocation = new Point(DrawRect.X + basePadding, DrawRect.Y + basePaddingY);
				if (!string.IsNullOrEmpty(data.GraphTitle) || !string.IsNullOrEmpty(data.Unit))
				{
					// Title width leaves out both side paddings and the truncated legend width.
					titleAreaSize = new Size(DrawRect.Width - (basePadding * 2) - legendArea.ToSize().Width, (int)(DrawRect.Height * titleHeightPercent / 100d));
				}

				// スケールのレイアウト
				scaleAreaSize = new Size(DrawRect.Width - (basePadding * 2) - legendArea.ToSize().Width, (int)(DrawRect.Height * titleHeightPercent / 100d));
				// The scale strip sits at the bottom inside the padding, with a height equal to
				// the title band.
				scaleAreaLocation = new Point(DrawRect.X + basePadding, DrawRect.Y + DrawRect.Height - scaleAreaSize.Height - basePaddingY);

				// アイテムラベルのレイアウト
				itemAreaLocation = new Point(DrawRect.X + basePadding, titleAreaLocation.Y + titleAreaSize.Height);
				// The label column fills the height between the title band and the scale strip.
				itemAreaSize = new Size((int)(DrawRect.Width * itemWidthPercent / 100d), DrawRect.Height - (basePaddingY * 2) - titleAreaSize.Height - scaleAreaSize.Height);

				// グラフ本体のレイアウト
				graphAreaLocation = new Point(itemAreaLocation.X + itemAreaSize.Width, itemAreaLocation.Y);
				// Plot width is the scale strip's width minus the label column, so the plot and
				// scale share the same horizontal span.
				graphAreaSize = new Size(scaleAreaSize.Width - itemAreaSize.Width, DrawRect.Height - (basePaddingY * 2) - scaleAreaSize.Height - titleAreaSize.Height);

				// Shifts the scale strip right past the label column so its ticks line up with the
				// plot.
				scaleAreaLocation.X += itemAreaSize.Width;
				scaleAreaSize.Width -= itemAreaSize.Width;

				if (!string.IsNullOrEmpty(data.GraphTitle) || !string.IsNullOrEmpty(data.Unit))
				{
					titleAreaLocation.X += itemAreaSize.Width;
					titleAreaSize.Width -= itemAreaSize.Width;
				}

				if (data.LegendVisible)
				{
					// Trims the legend to the plot's vertical span, between the title and the
					// scale strip.
					legendLocation.Y += titleAreaSize.Height;
					legendArea.Height -= titleAreaSize.Height + scaleAreaSize.Height;
				}

				// Itemの本数分でグラフの幅を割り切れるようにグラフの領域を調整
				var valueAxisCount = pictureGraphItem.ItemLabelList.Count <= 0 ? 1 : pictureGraphItem.ItemLabelList.Count;

				// Trims the plot height to a multiple of the label count so each item gets equal
				// whole-pixel rows. For example, 301 px with 4 items becomes 300. An empty label
				// list counts as 1, which avoids a modulo by zero. The legend and labels follow
				// the new height, and the scale strip moves up to sit right under the plot.
				if ((graphAreaSize.Height % valueAxisCount) != 0)
				{
					graphAreaSize.Height = valueAxisCount * (graphAreaSize.Height / valueAxisCount);

					if (data.LegendVisible)
					{
						legendArea.Height = graphAreaSize.Height;
					}

					itemAreaSize.Height = graphAreaSize.Height;
					scaleAreaLocation.Y = graphAreaLocation.Y + graphAreaSize.Height;
				}

				// スケールの余白設定
				graphScale.SetScaleAroundMargin(legendArea.ToSize().Width + basePadding, basePaddingY);
				#endregion
			}
			else
			{
				#region 縦
				// スケールのレイアウト
				scaleAreaLocation = new Point(DrawRect.X + basePadding, DrawRect.Y + basePaddingY);
				// Vertical bars: the scale column on the left, one eighth of the width, spans the
				// full padded height. It is trimmed after the title and label sizes are known.
				scaleAreaSize = new Size((int)(DrawRect.Width * scaleWidthPercent / 100d), DrawRect.Height - (basePaddingY * 2));

				// タイトル位置( GraphTitleとUnitがどちらも未入力の場合は、タイトル領域を確保しない)
				titleAreaLocation = new Point(DrawRect.X + basePadding + scaleAreaSize.Width, DrawRect.Y + basePaddingY);
				if (!string.IsNullOrEmpty(data.GraphTitle) || !string.IsNullOrEmpty(data.Unit))
				{
					// The title starts right of the scale column and runs up to the legend,
					// leaving the right padding.
					titleAreaSize = new Size(DrawRect.Width - (titleAreaLocation.X - DrawRect.X) - basePadding - legendArea.ToSize().Width, (int)(DrawRect.Height * titleHeightPercent / 100d));
				}

				// アイテムラベルのレイアウト
				var graphBasex = DrawRect.Width - (titleAreaLocation.X - DrawRect.X) - basePadding - legendArea.ToSize().Width;
				// graphBasey holds an X coordinate, the title's left edge, and is used as the
				// label strip's X.
				var graphBasey = titleAreaLocation.X;
				var graphBaseRect = DrawRect;

				// The label strip sits at the bottom and is as wide as the title span.
				itemAreaSize = new Size(graphBasex, (int)(graphBaseRect.Height * itemHeightPercent / 100d));
				itemAreaLocation = new Point(graphBasey, graphBaseRect.Y + graphBaseRect.Height - itemAreaSize.Height - basePaddingY);

				// グラフ本体のレイアウト
				var graphBasey2 = titleAreaLocation.X;
				// graphBasex2 holds a Y coordinate: the plot starts just below the title band.
				var graphBasex2 = graphBaseRect.Y + basePaddingY + titleAreaSize.Height;

				graphAreaLocation = new Point(graphBasey2, graphBasex2);

				var itemBasex = itemAreaSize.Width;
				// Plot height is what remains after both paddings, the title band and the label
				// strip.
				var itemBasey = graphBaseRect.Height - (basePaddingY * 2) - titleAreaSize.Height - itemAreaSize.Height;

				graphAreaSize = new Size(itemBasex, itemBasey);

				// Trims the scale column to the plot's vertical span so its ticks line up with the
				// plot.
				scaleAreaLocation.Y += titleAreaSize.Height;
				scaleAreaSize.Height -= titleAreaSize.Height + itemAreaSize.Height;

				if (data.LegendVisible)
				{
					legendLocation.Y += titleAreaSize.Height;
					legendArea.Height -= titleAreaSize.Height + itemAreaSize.Height;
				}

				// Itemの本数分でグラフの幅を割り切れるようにグラフの領域を調整
				var valueAxisCount = pictureGraphItem.ItemLabelList.Count <= 0 ? 1 : pictureGraphItem.ItemLabelList.Count;

				// Trims the plot width to a multiple of the label count, e.g. 403 px with 4 items
				// becomes 400. The title and label widths follow so all three stay aligned.
				if ((graphAreaSize.Width % valueAxisCount) != 0)
				{
					graphAreaSize.Width = valueAxisCount * (graphAreaSize.Width / valueAxisCount);

					if (!string.IsNullOrEmpty(data.GraphTitle) || !string.IsNullOrEmpty(data.Unit))
					{
						titleAreaSize.Width = graphAreaSize.Width;
					}

					itemAreaSize.Width = graphAreaSize.Width;
				}
				#endregion
			}

			// Hands the computed areas to the scale and the item labels. The fields that follow
			// are the ones the drawing methods read.
			graphScale.ScaleAreaLocation = scaleAreaLocation;
			graphScale.ScaleAreaSize = scaleAreaSize;

			pictureGraphItem.ItemAreaLocation = itemAreaLocation;
			pictureGraphItem.ItemAreaSize = itemAreaSize;
			this.legendLocation = legendLocation;
			this.legendSize = legendArea;

			this.titleAreaLocation = titleAreaLocation;
			this.titleAreaSize = titleAreaSize;

			this.graphAreaLocation = graphAreaLocation;
			this.graphAreaSize = graphAreaSize;
		}

		/// <summary>
		/// ピクチャグラフ描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="data"></param>
		/// <param name="iconBmp"></param>
		private void DrawPictureGraph(Graphics g, Rectangle rect, GraphData data, Bitmap iconBmp)
		{
			// Saves the rendering settings so they can be put back after the full graph is drawn.
			var oldIp = g.InterpolationMode;
			var oldSm = g.SmoothingMode;
			var oldPo = g.PixelOffsetMode;
			var oldTr = g.TextRenderingHint;

			g.InterpolationMode = InterpolationMode.Bilinear;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.TextRenderingHint = TextRenderingHint.AntiAlias;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// With no values, only the empty plot frame is drawn.
			if (data.NumDatas.Count == 0)
			{
				// DynamicAcqTestで使用するPGの対象アイテム数が0の場合はデフォルトの描画をする
				g.DrawRectangle(Pens.Black, new Rectangle(this.graphAreaLocation, this.graphAreaSize));

				return;
			}

			g.FillRectangle(Brushes.Transparent, 0, 0, rect.Width, rect.Height);

			// Items, scale and title are drawn before the bars. The assist lines then use the
			// scale's tick positions.
			pictureGraphItem.DrawItems(g);

			graphScale.DrawScale(g);

			DrawTitle(g, data.GraphTitle, (int)DrawFontSize);

			if (data.AssistLineVisible == true)
			{
				DrawAssistLine(g, data.HorizontalGraph);
			}

			// グラフ枠ここから
			Rectangle frameRect = this.GetFrameRect(data.HorizontalGraph);

			// Graphics.Clip returns a copy of the current clip. It is kept here and put back
			// afterwards, because DrawHorz and DrawVert replace the clip with the frame for every
			// bar.
			using (Region region = g.Clip)
			{
				// Intersecting with the frame keeps the icon bars from spilling outside the plot.
				g.SetClip(frameRect, CombineMode.Intersect);

				// Each call draws every series value for one item, using that item's rectangle
				// from DrawAreaList.
				if (data.HorizontalGraph == true)
				{
					// アイテム数分（= アイコンの種類数分）のビットマップを描画
					for (int i = 0; i < pictureGraphItem.DrawAreaList.Count; i++)
					{
						DrawHorz(g, i, data, iconBmp);
					}
				}
				else
				{
					// アイテム数分（= アイコンの種類数分）のビットマップを描画
					for (int i = 0; i < pictureGraphItem.DrawAreaList.Count; i++)
					{
						DrawVert(g, i, data, iconBmp);
					}
				}

				g.SetClip(region, CombineMode.Replace);
			}

			// The frame is drawn after the clip is restored, so its border lies on top of the
			// icons and is not clipped.
			g.DrawRectangle(Pens.Black, frameRect);
			// グラフ枠ここまで

			if (data.LegendVisible)
			{
				// 凡例
				DrawLegend(g, data, iconBmp);
			}

			g.InterpolationMode = oldIp;
			g.SmoothingMode = oldSm;
			g.PixelOffsetMode = oldPo;
			g.TextRenderingHint = oldTr;
		}

		/// <summary>
		/// グラフタイトル描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="title"></param>
		/// <param name="fontSize"></param>
		private void DrawTitle(Graphics g, string title, int fontSize)
		{
			// An empty title draws nothing, even when a title band was reserved for the unit
			// alone.
			if (string.IsNullOrEmpty(title))
			{
				return;
			}

			var rect = new Rectangle(titleAreaLocation, titleAreaSize);

			using (Font titleFont = new Font(FontFace, (int)DrawFontSize, GraphicsUnit.Pixel))
			{
				using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
				{
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					g.DrawString(title, titleFont, Brushes.Black, rect, sf);
				}
			}
		}

		/// <summary>
		/// 補助線描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="horizontal"></param>
		private void DrawAssistLine(Graphics g, bool horizontal)
		{
			// One dashed line per tick mark, crossing the whole plot height for horizontal graphs
			// or the whole plot width for vertical ones.
			for (var i = 0; i < graphScale.TickMarkPointList.Count; i++)
			{
				var start = Point.Empty;
				var end = Point.Empty;

				if (horizontal)
				{
					start = new Point(graphScale.TickMarkPointList[i].X, graphAreaLocation.Y);
					end = new Point(graphScale.TickMarkPointList[i].X, start.Y + graphAreaSize.Height);
				}
				else
				{
					start = new Point(graphAreaLocation.X, graphScale.TickMarkPointList[i].Y);
					end = new Point(start.X + graphAreaSize.Width, graphScale.TickMarkPointList[i].Y);
				}

				using (var pen = new Pen(Brushes.Black, 1f))
				{
					pen.DashStyle = DashStyle.Dash;

					g.DrawLine(pen, start, end);
				}
			}
		}

		/// <summary>
		/// 横のグラフ描画処理
		/// </summary>
		/// <param name="g"></param>
		/// <param name="itemIndex"></param>
		/// <param name="data"></param>
		/// <param name="iconBmp"></param>
		private void DrawHorz(Graphics g, int itemIndex, GraphData data, Bitmap iconBmp)
		{
			// Splits the item's rectangle into one row per vertical item (series). AreaX holds the
			// rectangle's top edge.
			Rectangle drawArea = pictureGraphItem.DrawAreaList[itemIndex];		// 描画領域
			int AreaX = drawArea.Top;											// 描画領域上部X座標
			int AreaSize = drawArea.Height;										// 描画領域サイズ
			double Interval = graphScale.Interval; // 丸い最小値
			int tickMarkWidth = 0;
			int loopCnt;
			int loopCntHalf;
			Point baseValuePoint;			// 基準線座標
			float iconWidth;				// グラフ横幅

			int i;

			// Tick spacing comes from the first two tick marks. It stays 0 when there are fewer
			// than two ticks.
			if (graphScale.TickMarkPointList.Count > 1)
			{
				tickMarkWidth = graphScale.TickMarkPointList[1].X - graphScale.TickMarkPointList[0].X;
			}

			if (data.ItemListVert.Count == 0 && data.ItemListHorz.Count == 0)
			{
				return;
			}

			// ValueAxisの数を取得（縦に並ぶ個数）
			loopCnt = (data.ItemListVert.Count <= 0) ? 1 : data.ItemListVert.Count;
			// 割り切れない分は中央に持ってくる
			loopCntHalf = 0;

			// Half of the leftover pixels is used to center the rows. For example, 103 px over 4
			// rows leaves 3, which gives an offset of 1.
			if ((AreaSize % loopCnt) != 0)
			{
				// MEMO:割り切れる数で領域取得
				var sizehalf = loopCnt * (AreaSize / loopCnt);
				// MEMO:余りを取得
				loopCntHalf = (AreaSize - sizehalf) / 2;
			}

			// Bars start at the tick of the scale's base value.
			baseValuePoint = this.graphScale.TickMarkPointList[this.graphScale.BaseIndex];

			double value;
			var bmpRatio = 0.8;
			// Each row is 80% of its slot. For example, 100 px over 4 rows gives 25 px slots and
			// 20 px rows. The half gap (25-20)/2=2 is multiplied by 4 to 8, which shifts the whole
			// packed block of rows.
			var baseBmpHeight = (int)(AreaSize / loopCnt * bmpRatio);
			var basebmpHeightHalf = 0;

			basebmpHeightHalf = ((AreaSize / loopCnt) - baseBmpHeight) / 2;
			basebmpHeightHalf *= loopCnt;			// スケールとのアライメント

			for (i = 0; i < loopCnt; i++)
			{
				iconWidth = 0f;
				// NumDatas is laid out series by series, with one entry per item in each. For
				// example, with 3 items, series 1 of item 2 reads index 5. Text that does not
				// parse counts as 0.
				var str = data.NumDatas[i * pictureGraphItem.DrawAreaList.Count + itemIndex];
				bool result = double.TryParse(str, out value);
				value = result ? value : 0;

				// The origin for bar length is the scale maximum when the whole scale is negative,
				// the minimum when it is wholly positive, and otherwise 0.
				double dataMinValue = 0;
				if (this.graphScale.ScaleMaxValue < 0)
				{
					// MEMO:-5~-10とか
					dataMinValue = this.graphScale.ScaleMaxValue;
				}
				else if (this.graphScale.ScaleMinValue > 0)
				{
					// MEMO:10~15とか
					dataMinValue = this.graphScale.ScaleMinValue;
				}

				// On a non-negative scale, values at or below the minimum draw no bar. On a
				// non-positive scale, values at or above the maximum draw none.
				if (this.graphScale.ScaleMinValue >= 0 && value <= this.graphScale.ScaleMinValue)
				{
					continue;
				}
				if (this.graphScale.ScaleMaxValue <= 0 && value >= this.graphScale.ScaleMaxValue)
				{
					continue;
				}

				// グラフ横幅取得
				// 最小値が0以下の場合に上のif文を通りる、その場合は最小値分ずらす必要がある
				iconWidth = (float)(((value - dataMinValue) / Interval) * tickMarkWidth);

				// Values above the base always extend to the right.
				if (value > this.graphScale.BaseValue)
				{
					iconWidth = Math.Abs(iconWidth);
				}

				// Length in pixels is the value in intervals times the tick spacing. For example,
				// value 25, interval 10 and 32 px ticks give 80 px, starting at the base tick.
				RectangleF matomejyouhou = new RectangleF(baseValuePoint.X, AreaX + (baseBmpHeight * i) + loopCntHalf + basebmpHeightHalf, iconWidth, baseBmpHeight);
				var graphFrameRect = GetFrameRect(true);

				// A negative width is flipped so the bar extends left of the base.
				if (matomejyouhou.Width < 0)
				{
					matomejyouhou.Width = Math.Abs(matomejyouhou.Width);
					matomejyouhou.X -= matomejyouhou.Width;
				}

				// Clamps the bar to the frame's left edge, and below that to the frame's width.
				if (matomejyouhou.X < graphFrameRect.X)
				{
					matomejyouhou.Width -= (graphFrameRect.X - matomejyouhou.X);
					matomejyouhou.X = graphFrameRect.X;
				}

				if (matomejyouhou.Width > graphFrameRect.Width)
				{
					matomejyouhou.Width = graphFrameRect.Width;
				}

				// Replaces the clip with the frame for this bar; the caller restores the saved
				// clip afterwards.
				g.SetClip(graphFrameRect);
				DrawPictureHorz(g, Rectangle.Round(matomejyouhou), value, iconBmp);
			}
		}

		/// <summary>
		/// ピクチャグラフ横棒描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="drawRect"></param>
		/// <param name="dataValue"></param>
		/// <param name="iconBmp"></param>
		private void DrawPictureHorz(Graphics g, Rectangle drawRect, double dataValue, Bitmap iconBmp)
		{
			// Tick spacing is kept at 1 or more so the division below cannot be by zero.
			var tickMarkWidth = 1;

			if (graphScale.TickMarkPointList.Count > 1)
			{
				tickMarkWidth = graphScale.TickMarkPointList[1].X - graphScale.TickMarkPointList[0].X;
			}

			if (tickMarkWidth < 1)
			{
				tickMarkWidth = 1;
			}

			var baseValuePoint = graphScale.TickMarkPointList[this.graphScale.BaseIndex];

			// 描画する横幅から大体の個数を取得
			var iconCount = Math.Abs(drawRect.Width / tickMarkWidth);
			// 描画する横幅からアイコン幅である32を使用した時に発生する余りを作成
			var iconSizeZanSa = Math.Abs(drawRect.Width - (iconCount * tickMarkWidth));
			// The partial icon's share of a tick is mapped onto the 32 px source width. For
			// example, 90 px with 32 px ticks gives 2 icons and 26 px left, which takes 26 source
			// pixels. With 40 px ticks, 10 px are left, which takes 8 source pixels.
			var iconSizeZanSaSrcWidth = (int)Math.Abs(((double)iconSizeZanSa / tickMarkWidth) * 32);

			// MEMO:目盛幅とピシュクチャサイズが違うと、余りでアイコンが潰れたりする
			if (dataValue > 0)
			{
				// 余りを求める
				for (int i = 0; i < iconCount; i++)
				{
					// Positive bars are tiled rightwards from their left edge, each icon stretched
					// to one tick width by the row height.
					Rectangle rect = new Rectangle(drawRect.Left + (tickMarkWidth * i), drawRect.Top, tickMarkWidth, drawRect.Height);

					g.DrawImage(iconBmp, rect);
				}

				if (iconSizeZanSa > 0)
				{
					// The partial icon at the far end takes the left part of the source.
					Rectangle rect = new Rectangle(drawRect.Left + (tickMarkWidth * iconCount), drawRect.Top, iconSizeZanSa, drawRect.Height);
					Rectangle bmpRect = new Rectangle(0, 0, iconSizeZanSaSrcWidth, 32);

					g.DrawImage(iconBmp, rect, bmpRect, GraphicsUnit.Pixel);
				}
			}
			else
			{
				// Other bars are tiled leftwards from the base tick.
				for (int i = 0; i < iconCount; i++)
				{
					Rectangle rect = new Rectangle(baseValuePoint.X - (tickMarkWidth * (i + 1)), drawRect.Top, tickMarkWidth, drawRect.Height);

					g.DrawImage(iconBmp, rect);
				}

				// MEMO:余りの部分をマイナスからプラスに持ってくる
				if (iconSizeZanSa > 0)
				{
					// Here the partial icon sits at the far left and takes the right part of the
					// source, so its cut edge faces outward.
					Rectangle rect = new Rectangle(baseValuePoint.X - (tickMarkWidth * iconCount) - iconSizeZanSa, drawRect.Top, iconSizeZanSa, drawRect.Height);
					Rectangle bmpRect = new Rectangle(32 - iconSizeZanSaSrcWidth, 0, iconSizeZanSaSrcWidth, 32);

					g.DrawImage(iconBmp, rect, bmpRect, GraphicsUnit.Pixel);
				}
			}
		}

		/// <summary>
		/// 縦のグラフ描画処理
		/// </summary>
		/// <param name="g"></param>
		/// <param name="itemIndex"></param>
		/// <param name="data"></param>
		/// <param name="iconBmp"></param>
		private void DrawVert(Graphics g, int itemIndex, GraphData data, Bitmap iconBmp)
		{
			// Vertical counterpart of DrawHorz. AreaY holds the item rectangle's left edge, the
			// slots run across its width, and baseBmpHeight is the column width.
			Rectangle drawArea = pictureGraphItem.DrawAreaList[itemIndex];		// 描画領域
			int AreaY = drawArea.Left;											// 描画領域左X座標
			int AreaSize = drawArea.Width;										// 描画領域サイズ
			double Interval = graphScale.Interval; // 丸い最小値
			int tickMarkHeight = 0;
			int loopCnt;
			int loopCntHalf;
			Point baseValuePoint;				// 基準線座標
			float iconHeight;					// グラフ高さ

			int i;

			if (graphScale.TickMarkPointList.Count > 1)
			{
				// Tick spacing is the Y difference between the first two tick marks.
				tickMarkHeight = graphScale.TickMarkPointList[1].Y - graphScale.TickMarkPointList[0].Y;
			}

			// Returns without drawing when there are no items in either direction.
			if (data.ItemListVert.Count == 0 && data.ItemListHorz.Count == 0)
			{
				return;
			}

			// ValueAxisの数を取得（縦に並ぶ個数）
			loopCnt = (data.ItemListVert.Count <= 0) ? 1 : data.ItemListVert.Count;
			// 割り切れない分は中央に持ってくる
			loopCntHalf = 0;

			// Centering offset for the leftover width when it does not divide evenly by the column
			// count.
			if ((AreaSize % loopCnt) != 0)
			{
				// MEMO:割り切れる数で領域取得
				var sizehalf = loopCnt * (AreaSize / loopCnt);
				// MEMO:余りを取得
				loopCntHalf = (AreaSize - sizehalf) / 2;
			}

			baseValuePoint = this.graphScale.TickMarkPointList[this.graphScale.BaseIndex];

			double value;
			var bmpRatio = 0.8;
			var baseBmpHeight = (int)(AreaSize / loopCnt * bmpRatio);
			var basebmpHeightHalf = 0;

			basebmpHeightHalf = ((AreaSize / loopCnt) - baseBmpHeight) / 2;
			basebmpHeightHalf *= loopCnt;			// スケールとのアライメント

			for (i = 0; i < loopCnt; i++)
			{
				iconHeight = 0f;
				// The value is indexed as in DrawHorz: series times item count plus item. Text
				// that does not parse counts as 0.
				var str = data.NumDatas[i * pictureGraphItem.DrawAreaList.Count + itemIndex];
				bool result = double.TryParse(str, out value);
				value = result ? value : 0;

				double dataMinValue = 0;
				if (this.graphScale.ScaleMaxValue < 0)
				{
					// MEMO:-5~-10とか
					dataMinValue = this.graphScale.ScaleMaxValue;
				}
				else if (this.graphScale.ScaleMinValue > 0)
				{
					// MEMO:10~15とか
					dataMinValue = this.graphScale.ScaleMinValue;
				}

				// The same rules as DrawHorz decide which values get no column.
				if (this.graphScale.ScaleMinValue >= 0 && value <= this.graphScale.ScaleMinValue)
				{
					continue;
				}
				if (this.graphScale.ScaleMaxValue <= 0 && value >= this.graphScale.ScaleMaxValue)
				{
					continue;
				}

				// グラフ高さ取得
				// 最小値が0以下の場合に上のif文を通りる、その場合は最小値分ずらす必要がある
				iconHeight = (float)(((value - dataMinValue) / Interval) * tickMarkHeight);
				// The top is placed at base Y minus iconHeight. The height is made positive for
				// values above the base.
				var drawHeight = iconHeight;

				if (value > this.graphScale.BaseValue)
				{
					drawHeight = Math.Abs(drawHeight);
				}

				RectangleF matomejyouhou = new RectangleF(AreaY + (baseBmpHeight * i) + loopCntHalf + basebmpHeightHalf, baseValuePoint.Y - iconHeight, baseBmpHeight, drawHeight);
				var graphFrameRect = GetFrameRect(false);

				// A negative height is flipped so the column extends above the computed top.
				if (matomejyouhou.Height < 0)
				{
					matomejyouhou.Height = Math.Abs(matomejyouhou.Height);
					matomejyouhou.Y -= matomejyouhou.Height;
				}

				// Clamps the column to the frame's top edge, and below that to the frame's height.
				if (matomejyouhou.Y < graphFrameRect.Y)
				{
					matomejyouhou.Height -= (graphFrameRect.Y - matomejyouhou.Y);
					matomejyouhou.Y = graphFrameRect.Y;
				}

				if (matomejyouhou.Height > graphFrameRect.Height)
				{
					matomejyouhou.Height = graphFrameRect.Height;
				}

				g.SetClip(graphFrameRect);
				DrawPictureVert(g, Rectangle.Round(matomejyouhou), value, iconBmp);
			}
		}

		/// <summary>
		/// ピクチャグラフ縦棒描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="drawRect"></param>
		/// <param name="dataValue"></param>
		/// <param name="iconBmp"></param>
		private void DrawPictureVert(Graphics g, Rectangle drawRect, double dataValue, Bitmap iconBmp)
		{
			// Tick height is kept at 1 or more for the division below.
			var tickMarkHeight = 1;

			if (graphScale.TickMarkPointList.Count > 1)
			{
				tickMarkHeight = graphScale.TickMarkPointList[1].Y - graphScale.TickMarkPointList[0].Y;
			}

			if (tickMarkHeight < 1)
			{
				tickMarkHeight = 1;
			}

			var baseValuePoint = graphScale.TickMarkPointList[this.graphScale.BaseIndex];

			// 描画する高さから大体の個数を取得
			var iconCount = Math.Abs(drawRect.Height / tickMarkHeight);
			// 描画する高さからアイコン幅である32を使用した時に発生する余りを作成
			var iconSizeZanSa = Math.Abs(drawRect.Height - (iconCount * tickMarkHeight));
			// The leftover share of a tick is mapped onto the 32 px source height, as in
			// DrawPictureHorz.
			var iconSizeZanSaSrcWidth = (int)Math.Abs(((double)iconSizeZanSa / tickMarkHeight) * 32);

			// MEMO:目盛幅とピシュクチャサイズが違うと、余りでアイコンが潰れたりする
			if (dataValue > 0)
			{
				// 余りを求める
				for (int i = 0; i < iconCount; i++)
				{
					// Positive columns stack icons upward from the bottom. Shrinking
					// drawRect.Height after each icon moves Bottom up one tick.
					Rectangle rect = new Rectangle(drawRect.Left, drawRect.Bottom - tickMarkHeight, drawRect.Width, tickMarkHeight);

					g.DrawImage(iconBmp, rect);

					drawRect.Height -= tickMarkHeight;
				}

				if (iconSizeZanSa > 0)
				{
					// After the loop, exactly the remainder is left at the top, filled from the
					// bottom part of the source.
					Rectangle rect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width, iconSizeZanSa);
					Rectangle bmpRect = new Rectangle(0, 32 - iconSizeZanSaSrcWidth, 32, iconSizeZanSaSrcWidth);

					g.DrawImage(iconBmp, rect, bmpRect, GraphicsUnit.Pixel);
				}
			}
			else
			{
				for (int i = 0; i < iconCount; i++)
				{
					// Other columns stack downward from the base tick.
					Rectangle rect = new Rectangle(drawRect.Left, baseValuePoint.Y + (tickMarkHeight * i), drawRect.Width, tickMarkHeight);

					g.DrawImage(iconBmp, rect);
				}

				// MEMO:余りの部分をマイナスからプラスに持ってくる
				if (iconSizeZanSa > 0)
				{
					// The remainder goes at the rectangle's bottom, taken from the top part of the
					// source.
					Rectangle rect = new Rectangle(drawRect.Left, drawRect.Bottom - iconSizeZanSa, drawRect.Width, iconSizeZanSa);
					Rectangle bmpRect = new Rectangle(0, 0, 32, iconSizeZanSaSrcWidth);

					g.DrawImage(iconBmp, rect, bmpRect, GraphicsUnit.Pixel);
				}
			}
		}

		/// <summary>
		/// ピクチャグラフの枠を取得
		/// </summary>
		/// <param name="horizontal"></param>
		/// <returns></returns>
		private Rectangle GetFrameRect(bool horizontal)
		{
			// The frame runs from the first to the last tick mark along the scale and over the
			// plot's full extent across it. It needs at least one tick.
			Point start = Point.Empty;
			Point end = Point.Empty;
			Rectangle ret = Rectangle.Empty;

			if (horizontal)
			{
				start = new Point(graphScale.TickMarkPointList[0].X, graphAreaLocation.Y + graphAreaSize.Height);
				end = new Point(graphScale.TickMarkPointList[graphScale.TickMarkPointList.Count - 1].X, graphAreaLocation.Y + graphAreaSize.Height);

				// Horizontal: the tick X range by the plot's height.
				ret = new Rectangle(start.X, graphAreaLocation.Y, end.X - start.X, graphAreaSize.Height);
			}
			else
			{
				start = new Point(graphAreaLocation.X, graphScale.TickMarkPointList[graphScale.TickMarkPointList.Count - 1].Y);
				end = new Point(graphAreaLocation.X, graphScale.TickMarkPointList[0].Y);

				// Vertical: the plot's width, starting at the first tick's Y and as tall as the Y
				// distance to the last tick.
				ret = new Rectangle(graphAreaLocation.X, end.Y, graphAreaSize.Width, start.Y - end.Y);
			}

			return ret;
		}

		/// <summary>
		/// 凡例描画
		/// </summary>
		/// <param name="g"></param>
		/// <param name="data"></param>
		/// <param name="iconBmp"></param>
		private void DrawLegend(Graphics g, GraphData data, Bitmap iconBmp)
		{
			// The legend icon is square, a quarter of the legend width after the margin.
			var iconWidthMax = (legendSize.Width - legendLeftMargin) / 4;

			using (var gFont = new Font(FontFace, (int)DrawFontSize, GraphicsUnit.Pixel))
			{
				// 縦幅は、与えられた文字によって上下する可能性あり
				var lagendStr = " = " + graphScale.Interval.ToString();
				// The text height is measured with the same string SetGraphLayout used to size the
				// legend.
				var lagendHeightMin = g.MeasureString(lagendStr, gFont).Height;
				float lagendHeightTop;

				// MEMO:最小高さを超えている場合は、画像が文字の下側にだけ影響を与えるように上を詰める
				if (lagendHeightMin > iconWidthMax)
				{
					lagendHeightTop = (lagendHeightMin - iconWidthMax) / 2;
				}
				else
				{
					// MEMO:最小高さを超えていない場合は、文字が画像の下側にだけ影響を与えるように上を詰める
					lagendHeightTop = (iconWidthMax - lagendHeightMin) / 2;
				}

				// Without an icon, only the text is drawn.
				if (iconBmp != null)
				{
					// 凡例アイコン描画
					var iconRect = new RectangleF(
						legendLocation.X + legendLeftMargin,
						(lagendHeightMin > iconWidthMax) ? legendLocation.Y + lagendHeightTop : legendLocation.Y,
						iconWidthMax,
						iconWidthMax);
					g.DrawImage(iconBmp, iconRect);
				}

				// 凡例文字描画
				var lagendRect = new RectangleF(
						legendLocation.X + legendLeftMargin + iconWidthMax,
						(lagendHeightMin > iconWidthMax) ? legendLocation.Y : legendLocation.Y + lagendHeightTop,
						legendSize.Width - iconWidthMax - legendLeftMargin,
						legendSize.Height);
				using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
				{
					g.DrawString(lagendStr, gFont, Brushes.Black, lagendRect, sf);
				}
			}
		}
	}
}
