/*
 * Abstract base for chart-drawing states. DrawGraph sets the pixel font size and face from the
 * GraphData. Draw then stores the title and units in fields, builds a temporary Chart, runs
 * ChartSetting, DataSetting and UniqueChartSetting in that order, and prints the chart onto the
 * given Graphics. Subclasses add or clear AttrFlag bits in their constructors, and each optional
 * feature (direction, 3D, units, colours, legend hiding, manual scale, assist lines) applies only
 * when its bit is set. The chart does not draw the title and units itself: a blank placeholder
 * title reserves space, and PostPaint draws the text after the chart area is painted. Y-axis
 * limits come from graphScale, whose auto flags are written back into the GraphData.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

using TelbeRo.Cube.Common;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// Implement a concrete GraphState subclass for every state of the Context.
	/// Define an interface in Stateclass that encapsulates the behavior that's associated
	/// with a particular state of the Context.
	/// </summary>
	internal abstract class GraphState
	{
		internal GraphState()
		{
			// MultiAxis is not among these bits, so a second-axis unit is drawn only by states
			// that add that flag.
			AttrFlag = AttributeFlag.SelectGraphDirection |		//横書き・縦書き グラフ
					   AttributeFlag.ThreeDimension |			//3次元表示
					   AttributeFlag.Unit |						//グラフ単位選択
					   AttributeFlag.SelectColor | 				//色選択
					   AttributeFlag.HideLegends |				//凡例表示
					   AttributeFlag.ManualMinMax |				//最大値・最小値
					   AttributeFlag.ManualInterval |			//目盛間隔
					   AttributeFlag.AssistLine;				//補助目盛線

			// An empty DrawRect makes PostPaint return without drawing until Draw has stored a
			// real rectangle.
			DrawRect = Rectangle.Empty;

			Title = string.Empty;
			Unit1 = string.Empty;
			Unit2 = string.Empty;

			FontFace = "ＭＳ Ｐゴシック";
		}

		internal AttributeFlag AttrFlag { get; set; }

		internal Rectangle DrawRect { get; set; }

		internal string Title { get; set; }
		internal string Unit1 { get; set; }
		internal string Unit2 { get; set; }
		internal bool HorizontalGraph { get; set; }

		internal string FontFace { get; set; }
		internal float DrawFontSize { get; set; }

		protected GraphScale graphScale = new GraphScale();
		internal GraphScale Scale
		{
			get { return graphScale; }
		}

		internal void DrawGraph(Graphics g, Rectangle rect, GraphData data)
		{
			// The data's font size is multiplied into a pixel size, e.g. 10 becomes 32.58. Calling
			// Draw directly leaves whatever value the last DrawGraph set (0 before any call).
			DrawFontSize = data.FontSize * 3.258f;
			FontFace = data.FontFace;

			Draw(g, rect, data);
		}

		/// <summary>
		/// Draw中に描画した情報はGraphControlが保持するイメージとして
		/// 画像出力や ImageControl への表示などで使われる。
		/// </summary>
		internal virtual void Draw(Graphics g, Rectangle rect, GraphData data)
		{
			// These values go into fields because PostPaint runs as a chart event during
			// PrintPaint and reads them from here, not from the GraphData.
			DrawRect = rect;

			Title = data.GraphTitle;
			Unit1 = data.Unit;
			Unit2 = data.Unit2;
			// The data's direction is used only when the state allows SelectGraphDirection;
			// otherwise the graph is vertical.
			HorizontalGraph = ((AttrFlag & AttributeFlag.SelectGraphDirection) != 0) && data.HorizontalGraph;

			// A new Chart is built and disposed on every draw, so only the fields and graphScale
			// persist between calls.
			using (Chart targetChart = new Chart())
			{
				using (Font font = new System.Drawing.Font(data.FontFace, DrawFontSize, GraphicsUnit.Pixel))
				{
					ChartSetting(targetChart, font, data);

					DataSetting(targetChart, data);

					// ChartSetting must come first because it creates the ChartArea and Legend
					// that DataSetting indexes at [0]. UniqueChartSetting runs last, so subclasses
					// see the finished series and legend items.
					UniqueChartSetting(targetChart, data, font);

					// This format is set after the hooks and so replaces any Y label format a
					// subclass set. The second Y axis gets it only for Composition graphs.
					targetChart.ChartAreas[0].AxisY.LabelStyle.Format = GraphData.FormatString;
					if (data.GraphType == GraphData.GraphObjectType.Composition)
					{
						targetChart.ChartAreas[0].AxisY2.LabelStyle.Format = GraphData.FormatString;
					}

					// PostPaint, when attached, fires during this call and draws on the same
					// Graphics.
					targetChart.Printing.PrintPaint(g, rect);
				}
			}
		}

		protected virtual void ChartSetting(Chart chart, Font font, GraphData data)
		{
			//描画後のタイトル・注記の描画の為の座標算出の為に使用
			//ChartAreaにPaintイベントは存在しない為、今のところ別途描画する手段がない
			chart.BackColor = Color.Transparent;
			// With no numeric data, PostPaint is not attached, so neither the title nor the units
			// are drawn.
			if (data.NumDatas.Count != 0)
			{
				chart.PostPaint += PostPaint;
			}

			ChartArea chartArea1 = new ChartArea("ChartArea1");
			chart.ChartAreas.Add(chartArea1);
			chartArea1.BackColor = Color.Transparent;

			Legend legend1 = new Legend("Legend1");
			chart.Legends.Add(legend1);
			legend1.BackColor = Color.Transparent;

			// The blank title only reserves a band at the top; PostPaint reads its Position to
			// place the real title and unit text.
			if (!string.IsNullOrEmpty(Title) ||
				((AttrFlag & AttributeFlag.Unit) != 0 && !string.IsNullOrEmpty(Unit1)) ||
				((AttrFlag & AttributeFlag.MultiAxis) != 0 && !string.IsNullOrEmpty(Unit2)))
			{
				//タイトルはまとめて実際の描画はPostPaint
				chart.Titles.Add(" ");
			}

			// Horizontal graphs show the first unit as a Y-axis title at the far end, because
			// PostPaint skips unit drawing when HorizontalGraph is set.
			if (HorizontalGraph &&
				(AttrFlag & AttributeFlag.Unit) != 0 &&
				Unit1 != null)
			{
				chartArea1.AxisY.Title = Unit1;
				chartArea1.AxisY.TitleAlignment = StringAlignment.Far;
			}

			chartArea1.AxisX.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
			chartArea1.AxisX.MajorGrid.Enabled = false;
			// Assist lines turn the Y major grid dashed; otherwise that grid is turned off. The X
			// major grid is always off.
			if (data.AssistLineVisible && (AttrFlag & AttributeFlag.AssistLine) != 0)
			{
				chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			}
			else
			{
				chartArea1.AxisY.MajorGrid.Enabled = false;
			}

			if (data.GraphType == GraphData.GraphObjectType.Radar)
			{
				//レーダーチャートの外枠線のみ消す
				chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
			}
			else
			{
				chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
			}

			if (data.ThreeDimension &&
				(AttrFlag & AttributeFlag.ThreeDimension) != 0)
			{
				// 3D uses fixed clustering and angles, and the white background replaces the
				// transparent one set above.
				chartArea1.Area3DStyle.Enable3D = true;
				chartArea1.Area3DStyle.IsClustered = true;
				chartArea1.Area3DStyle.Rotation = 10;
				chartArea1.Area3DStyle.Inclination = 15;
				chartArea1.Area3DStyle.WallWidth = 0;

				chartArea1.BackColor = Color.White;
			}

			// Without SelectColor, the chart keeps the library's default palette.
			if ((AttrFlag & AttributeFlag.SelectColor) != 0)
			{
				chart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
				chart.PaletteCustomColors = GraphData.GetColorPattern(data.ColorPattern);
			}

			legend1.MaximumAutoSize = 40.0f;
			legend1.Font = font;

			if (chart.Titles.Count != 0)
			{
				chart.Titles[0].Font = font;
			}
			//注記はここでは何もしない

			chartArea1.AxisY.TitleFont = font;
			chartArea1.AxisY.LabelStyle.Font = font;
			chartArea1.AxisX.LabelStyle.Font = font;
			chartArea1.AxisY2.LabelStyle.Font = font;

			chartArea1.AxisY.IsLabelAutoFit = true;
			// The largest autofit size is the font's point size truncated and floored at 5, so it
			// never falls below the minimum of 5, e.g. 4.2 pt gives 5 to 5 and 12.7 pt gives 5 to
			// 12.
			chartArea1.AxisY.LabelAutoFitMaxFontSize = (font.SizeInPoints < 5.0f) ? 5 : (int)font.SizeInPoints;
			chartArea1.AxisY.LabelAutoFitMinFontSize = 5;
			chartArea1.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont;

			chartArea1.AxisX.IsLabelAutoFit = true;
			chartArea1.AxisX.LabelAutoFitMaxFontSize = (font.SizeInPoints < 5.0f) ? 5 : (int)font.SizeInPoints;
			chartArea1.AxisX.LabelAutoFitMinFontSize = 5;
			chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont;
			// An interval of 1 gives every category its own X label.
			chartArea1.AxisX.Interval = 1;

			chartArea1.AxisY2.IsLabelAutoFit = true;
			chartArea1.AxisY2.LabelAutoFitMaxFontSize = (font.SizeInPoints < 5.0f) ? 5 : (int)font.SizeInPoints;
			chartArea1.AxisY2.LabelAutoFitMinFontSize = 5;
			chartArea1.AxisY2.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont;

			// The legend is hidden when there is no data, or when the state allows hiding and
			// LegendVisible is false.
			if (data.NumDatas.Count == 0 ||
				((AttrFlag & AttributeFlag.HideLegends) != 0 && !data.LegendVisible))
			{
				chart.Legends[0].Enabled = false;
			}
		}

		protected virtual void DataSetting(Chart chart, GraphData data)
		{
			// Each vertical item becomes one series, and each horizontal item becomes one point
			// within every series.
			ListArray vertList = data.ItemListVert;	//Series 積み上げ数
			ListArray horzList = data.ItemListHorz;

			for (int vertIndex = 0; vertIndex < vertList.Count; vertIndex++)
			{
				string seriesName = string.IsNullOrEmpty(vertList[vertIndex]) ? " " : vertList[vertIndex];
				Series series = new Series();
				// Series are kept out of the legend, which is built from custom items in the same
				// order instead. The colour index wraps, e.g. with 5 colours series 6 uses colour
				// 1.
				series.IsVisibleInLegend = false;

				Color thisColor = GraphData.GetColorPattern(data.ColorPattern)[vertIndex % GraphData.GetColorPattern(data.ColorPattern).Count()];
				chart.Legends[0].CustomItems.Add(thisColor, seriesName);
				chart.Series.Add(series);

				// Index vertIndex is the item just added, because the legend starts empty and
				// gains one item per loop.
				chart.Legends[0].CustomItems[vertIndex].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
			}

			// With no vertical items, one unnamed series and legend item are created, so later
			// code always has at least one series.
			if (chart.Series.Count == 0)
			{
				Series series = new Series();
				series.IsVisibleInLegend = false;

				Color thisColor = GraphData.GetColorPattern(data.ColorPattern)[0];
				chart.Legends[0].CustomItems.Add(thisColor, " ");
				chart.Series.Add(series);

				chart.Legends[0].CustomItems[0].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
			}

			if (data.NumDatas.Count  == 0)
			{
				// With no numeric data, the series stay empty and the Y axis keeps the chart's
				// defaults.
				return;
			}

			// The X axis is hidden when there are no horizontal items.
			chart.ChartAreas["ChartArea1"].AxisX.Enabled = ((horzList.Count != 0) ? System.Windows.Forms.DataVisualization.Charting.AxisEnabled.Auto : System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False);

			for (int targetIndex = 0; targetIndex < chart.Series.Count; targetIndex++)
			{
				Series series = chart.Series[targetIndex];
				//	データ設定
				if (horzList.Count == 0)
				{
					DataPoint point = new DataPoint();
					double yValue = 0.0;
					yValue = double.TryParse(data.NumDatas[targetIndex], out yValue) ? yValue : 0.0;
					point.SetValueXY(" ", yValue);
					series.Points.Add(point);
				}
				else
				{
					//横順積み上げの場合は異なる配置・並びの順で
					int horzIndex = HorizontalGraph ? horzList.Count-1 : 0;
					while (HorizontalGraph ? (horzIndex >= 0) : (horzIndex < horzList.Count))
					{
						string arrayIndex = data.NumDatas[targetIndex * horzList.Count + horzIndex];

						DataPoint point = new DataPoint();
						double yValue = 0.0;
						yValue = double.TryParse(arrayIndex, out yValue) ? yValue : 0.0;
						string xandTValue = string.IsNullOrEmpty(horzList[horzIndex]) ? " " : horzList[horzIndex];
						point.SetValueXY(xandTValue, yValue);
						series.Points.Add(point);

						horzIndex = HorizontalGraph ? horzIndex - 1 : horzIndex + 1;
					}
				}

				SetScale(chart, data);
			}
		}

		/// <summary>
		/// The Y-axis limits are derived from the whole GraphData through CalcScale, not from the
		/// series just filled.
		/// </summary>
		protected virtual void SetScale(Chart chart, GraphData data)
		{
			CalcScale(data);

			chart.ChartAreas["ChartArea1"].AxisY.Maximum = graphScale.ScaleMaxValue;
			chart.ChartAreas["ChartArea1"].AxisY.Minimum = graphScale.ScaleMinValue;
			chart.ChartAreas["ChartArea1"].AxisY.Interval = graphScale.Interval;
		}

		/// <summary>
		/// When the state lacks ManualInterval or ManualMinMax, that auto flag is forced on
		/// whatever the data says. After GraphScale computes, both flags are copied back into the
		/// data, so the data reports the mode actually used.
		/// </summary>
		protected void CalcScale(GraphData data)
		{
			double minVal, maxVal;
			data.FindMaxMinData(out maxVal, out minVal);

			graphScale.DataMaxValue = maxVal;
			graphScale.DataMinValue = minVal;
			graphScale.Horizontal = HorizontalGraph;
			graphScale.FontSize = (int)DrawFontSize;
			graphScale.UnitName = data.Unit;
			graphScale.ManualMaxValue = data.MaxValue;
			graphScale.ManualMinValue = data.MinValue;
			graphScale.ManualInterval = data.Interval;
			graphScale.IsAutoInterval = ((AttrFlag & AttributeFlag.ManualInterval) == 0) ? true : data.AutoInterval;
			graphScale.IsAutoMinMax = ((AttrFlag & AttributeFlag.ManualMinMax) == 0) ? true : data.AutoMinMax;

			graphScale.CalcScale();

			data.AutoInterval = graphScale.IsAutoInterval;
			data.AutoMinMax = graphScale.IsAutoMinMax;
		}

		/// <summary>
		/// This hook does nothing by default; subclasses set chart types and per-series options
		/// here.
		/// </summary>
		protected virtual void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
		}

		/// <summary>
		/// チャートエリア描画後にタイトル・単位を描画する。
		/// </summary>
		protected void PostPaint(object sender, ChartPaintEventArgs e)
		{
			// PostPaint fires for several chart elements, and only the chart area's event is used,
			// since e.Position then gives that area's bounds.
			if (e.ChartElement.GetType() == typeof(ChartArea))
			{
				if (DrawRect == Rectangle.Empty ||
					e.Chart.Titles.Count == 0 ||
					(string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(Unit1) && string.IsNullOrEmpty(Unit2)))
				{
					return;
				}

				// Chart positions are percentages of the chart size and are turned into pixels
				// with DrawRect's size, e.g. X = 10 on an 800-pixel width gives 80.
				float titleX = DrawRect.Width * e.Chart.Titles[0].Position.X / 100.0f;
				float titleY = DrawRect.Height * e.Chart.Titles[0].Position.Y / 100.0f;
				float titleWidth = DrawRect.Width * e.Chart.Titles[0].Position.Width / 100.0f;
				float titleHeight = DrawRect.Height * e.Chart.Titles[0].Position.Height / 100.0f;
				RectangleF titleRect = new System.Drawing.RectangleF(titleX, titleY, titleWidth, titleHeight);

				float x = DrawRect.Width * e.Position.X / 100.0f;
				float y = DrawRect.Height * e.Position.Y / 100.0f;
				float width = DrawRect.Width * e.Position.Width / 100.0f;
				float height = DrawRect.Height * e.Position.Height / 100.0f;

				StringFormat sfmt = new StringFormat();
				sfmt.Alignment = StringAlignment.Center;

				//単位の描画
				//大きさ等は Title に合わせる
				if (!string.IsNullOrEmpty(Unit1) &&
					(AttrFlag & AttributeFlag.Unit) != 0 &&
					HorizontalGraph == false)
				{
					// The first unit is centred in the strip from the left edge to the plot area's
					// left edge, at the title's height; with the area at x = 80 that strip spans 0
					// to 80.
					RectangleF unitArea = new RectangleF(0, titleY, x, titleHeight);
					e.ChartGraphics.Graphics.DrawString(Unit1, e.Chart.Titles[0].Font, Brushes.Black, unitArea, sfmt);
				}

				if (!string.IsNullOrEmpty(Unit2) &&
					(AttrFlag & AttributeFlag.MultiAxis) != 0 &&
					HorizontalGraph == false)
				{
					float legendX = DrawRect.Width * e.Chart.Legends[0].Position.X / 100.0f;
					// The second unit fills the gap from the area's right edge to the legend. If
					// the legend does not start to the right of the area, the width falls back to
					// x, e.g. area end 700 and legend 720 give 20, and legend 650 gives x.
					float unit2X = (legendX - (x + width)) <= 0 ? x : legendX-(x + width);
					RectangleF unitArea = new RectangleF(x+width, titleY, unit2X, titleHeight);
					e.ChartGraphics.Graphics.DrawString(Unit2, e.Chart.Titles[0].Font, Brushes.Black, unitArea, sfmt);
				}

				//タイトルは別途描画
				if (!string.IsNullOrEmpty(Title))
				{
					bool isCoverTitle = false;

					// The title uses the full title rectangle when no unit sits beside it: units
					// are disabled, the graph is horizontal, or the units that would be drawn are
					// empty.
					if ((AttrFlag & AttributeFlag.Unit) == 0 || HorizontalGraph)
					{
						//単位表示欄が Off の場合 / 横書きの場合 はタイトル幅そのまま
						isCoverTitle = true;
					}
					else if ((AttrFlag & AttributeFlag.MultiAxis) != 0)
					{
						if (string.IsNullOrEmpty(Unit1) && string.IsNullOrEmpty(Unit2))
						{
							isCoverTitle = true;
						}
					}
					else
					{
						if (string.IsNullOrEmpty(Unit1))
						{
							isCoverTitle = true;
						}
					}

					if (isCoverTitle)
					{
						e.ChartGraphics.Graphics.DrawString(Title, e.Chart.Titles[0].Font, Brushes.Black, titleRect, sfmt);
					}
					else
					{
						if ((AttrFlag & AttributeFlag.MultiAxis) != 0 && string.IsNullOrEmpty(Unit2) == false)
						{
							//単位が両方あるときはその間に描画
							RectangleF chartTitleRect = new RectangleF(x, titleY, x + width - x, titleHeight);
							if (chartTitleRect.Width <= 0)
							{
								chartTitleRect = new RectangleF(chartTitleRect.Location, new SizeF(width, titleHeight));
							}
							e.ChartGraphics.Graphics.DrawString(Title, e.Chart.Titles[0].Font, Brushes.Black, chartTitleRect, sfmt);
						}
						else
						{
							// With only the left unit, the title is narrowed by x on both sides,
							// e.g. a title width of 800 and x = 80 give 640. A width of zero or
							// less falls back to the area's width.
							RectangleF chartTitleRect = new RectangleF(x, titleY, titleRect.Width - (x * 2), titleHeight);
							if (chartTitleRect.Width <= 0)
							{
								chartTitleRect = new RectangleF(chartTitleRect.Location, new SizeF(width, titleHeight));
							}
							e.ChartGraphics.Graphics.DrawString(Title, e.Chart.Titles[0].Font, Brushes.Black, chartTitleRect, sfmt);
						}
					}
				}

				sfmt.Dispose();
			}
		}
	}
}
