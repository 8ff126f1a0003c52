/*
 * Two concrete graph states built on GraphState's draw pipeline. StackGraphState draws stacked
 * bars or columns: it adds the bar-type and inside-data flags, drops assist lines, and replaces
 * SetScale so the Y range covers stack totals instead of single values. HistogramState draws one
 * column series taken from one data column, labels bin edges on the X axis from MinValue and
 * Interval, and hides the direction, colour, legend and assist-line options. Its static SetNumData
 * and GetColNumData work only on the Chart and GraphData they are given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

using TelbeRo.Cube.Common;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// 積み上げ棒グラフ描画状態
	/// </summary>
	internal class StackGraphState : GraphState
	{
		public StackGraphState()
		{
			AttrFlag = AttrFlag |
								AttributeFlag.BarType |
								AttributeFlag.ShowDataInside;
			AttrFlag = AttrFlag & ~AttributeFlag.AssistLine;
		}

		protected override void SetScale(Chart chart, GraphData data)
		{
			// The scale must cover the stack height, so positive and negative values are summed
			// separately per category across series, e.g. A[3,5] and B[4,-1] give positive
			// totals [7,5] and negative totals [0,-1].
			List<double> totalList = new List<double>();
			List<double> negList = new List<double>();

			for (int seriesIndex = 0; seriesIndex < chart.Series.Count; seriesIndex++)
			{
				Series series = chart.Series[seriesIndex];

				for (int x = 0; x < series.Points.Count; x++)
				{
					double y = series.Points[x].YValues[0];
					if (x >= totalList.Count)
					{
						// The first series to reach a category starts both sums, each with 0 for
						// the sign it lacks.
						totalList.Add(y > 0 ? y : 0.0);
						negList.Add(y < 0 ? y : 0.0);
					}
					else if (y > 0)
					{
						totalList[x] += y;
					}
					else
					{
						negList[x] += y;
					}
				}
			}

			// 0 and 100 remain only when there are no points. The first category's extents replace both.
			double minVal = 0.0;
			double maxVal = 100.0;
			for (int x = 0; x < totalList.Count; x++)
			{
				// Each category spans from its negative sum, if any, to its positive sum, if any.
				// With totals [7,5] and negatives [0,-1], category 0 gives 7 to 7 and category 1
				// gives -1 to 5, so the data range is -1 to 7.
				double low = (negList[x] < 0) ? negList[x] : totalList[x];
				double high = (totalList[x] > 0) ? totalList[x] : negList[x];
				minVal = (x == 0) ? low : System.Math.Min(minVal, low);
				maxVal = (x == 0) ? high : System.Math.Max(maxVal, high);
			}
			graphScale.DataMaxValue = maxVal;
			graphScale.DataMinValue = minVal;
			// Unlike GraphState.CalcScale, direction and auto flags are taken straight from the
			// data without checking AttrFlag, and FontSize is the data's unscaled size.
			graphScale.Horizontal = data.HorizontalGraph;
			graphScale.FontSize = data.FontSize;
			graphScale.UnitName = data.Unit;
			graphScale.ManualMaxValue = data.MaxValue;
			graphScale.ManualMinValue = data.MinValue;
			graphScale.ManualInterval = data.Interval;
			graphScale.IsAutoInterval = data.AutoInterval;
			graphScale.IsAutoMinMax = data.AutoMinMax;

			graphScale.CalcScale();

			chart.ChartAreas["ChartArea1"].AxisY.Maximum = graphScale.ScaleMaxValue;
			chart.ChartAreas["ChartArea1"].AxisY.Minimum = graphScale.ScaleMinValue;
			chart.ChartAreas["ChartArea1"].AxisY.Interval = graphScale.Interval;

			data.AutoInterval = graphScale.IsAutoInterval;
			data.AutoMinMax = graphScale.IsAutoMinMax;
		}

		protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
			for (int seriesIndex = 0; seriesIndex < chart.Series.Count; seriesIndex++)
			{
				Series series = chart.Series[seriesIndex];
				// Horizontal graphs become stacked bars; vertical ones become stacked columns.
				series.ChartType = data.HorizontalGraph ? SeriesChartType.StackedBar : SeriesChartType.StackedColumn;

				series.IsValueShownAsLabel = data.DataInsideVisible;
				series.Font = font;

				if (data.DataInsideVisible)
				{
					// Each segment's label shows its own Y value in the shared number format.
					string valueFormat = "#VALY{" + GraphData.FormatString + "}";
					series.Label = valueFormat;
				}

				if (data.BarWidth == GraphData.BarWidthType.Thin)
				{
					series["PointWidth"] = GraphData.ThinBarWidth;
				}
				else if (data.BarWidth == GraphData.BarWidthType.Thick)
				{
					series["PointWidth"] = GraphData.ThickBarWidth;
				}
				else
				{
					series["PointWidth"] = GraphData.NormalBarWidth;
				}

				// The Type1 colour pattern in 2D adds a hatch chosen by series index, wrapping
				// after 11 series (series 12 uses entry 1). It is copied to the legend item with
				// the same index, which DataSetting created one per series.
				if (data.ColorPattern == GraphData.ColorType.Type1 && data.ThreeDimension == false)
				{
					series.BackHatchStyle = GraphData.HatchingPattern[seriesIndex % 11];
					chart.Legends[0].CustomItems[seriesIndex].BackHatchStyle = series.BackHatchStyle;
				}
			}
		}
	}

	/// <summary>
	/// ヒストグラム描画状態
	/// </summary>
	internal class HistogramState : GraphState
	{
		public HistogramState()
		{
			// These four options are cleared, so Draw ignores the data's direction, palette
			// choice, legend hiding and assist lines.
			AttrFlag = AttrFlag & ~(AttributeFlag.SelectGraphDirection | AttributeFlag.SelectColor | AttributeFlag.HideLegends | AttributeFlag.AssistLine);
		}

		protected override void DataSetting(Chart chart, GraphData data)
		{
			SetNumData(chart, data, GetColNumData(0, data), true);
		}

		static internal void SetNumData(Chart chart, GraphData data, List<string> seriesDataList, bool needItemLabel)
		{
			// The series is named after the first horizontal item; population pyramids get a fixed
			// name instead.
			string seriesName = (string.IsNullOrEmpty(data.ItemListHorz[0])) ? " " : data.ItemListHorz[0];
			if (data.GraphType == GraphData.GraphObjectType.PopulationPyramid)
			{
				seriesName = "PopulationPyramid";
			}

			Series series = new Series(seriesName);
			chart.Series.Add(series);
			series["PointWidth"] = "1";
			series.BorderDashStyle = ChartDashStyle.Solid;
			series.BorderColor = Color.Black;

			if (seriesDataList.Count == 0)
			{
				return;
			}

			// Column i sits at x = i+0.5. The label MinValue+(i+1)*Interval is centred at i+1, its
			// right edge, and MinValue is centred at 0, e.g. MinValue 0, Interval 10 and 3 values
			// give labels 0, 10, 20 and 30 at x = 0 to 3.
			double seriesValue = (double)data.MinValue;
			for (int targetIndex = 0; targetIndex < seriesDataList.Count; targetIndex++)
			{
				string val = seriesDataList[targetIndex];

				double yValue = 0.0;
				yValue = double.TryParse(val, out yValue) ? yValue : 0.0;

				series.Points.AddXY(targetIndex + 0.5, yValue);
				seriesValue += (double)data.Interval;

				if (targetIndex == 0)
				{
					chart.ChartAreas[0].AxisX.CustomLabels.Add(-0.5, 0.5, needItemLabel ? data.MinValue.ToString() : " ");
				}
				chart.ChartAreas[0].AxisX.CustomLabels.Add(targetIndex + 0.5, targetIndex + 1.5, needItemLabel ? seriesValue.ToString() : " ",
					0, LabelMarkStyle.None);
			}

			// An X range of 0 to the point count makes the columns fill the axis with the edge
			// labels at its ends.
			chart.ChartAreas[0].AxisX.Maximum = series.Points.Count;
			chart.ChartAreas[0].AxisX.Minimum = 0.0;
			chart.ChartAreas[0].AxisX.Interval = 1;
		}

		protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
			chart.Palette = ChartColorPalette.None;
			chart.PaletteCustomColors = GraphData.GetSingleBarColorPattern(data.ColorPattern);

			Series series = chart.Series[0];

			series.ChartType = SeriesChartType.Column;
			chart.Legends[0].Enabled = false;

			if (string.IsNullOrEmpty(data.HistHorzUnit) == false)
			{
				chart.ChartAreas[0].AxisX.Title = data.HistHorzUnit;
				chart.ChartAreas[0].AxisX.TitleAlignment = StringAlignment.Far;
				chart.ChartAreas[0].AxisX.TitleFont = font;
			}
		}

		static internal List<string> GetColNumData(int dataColIndex, GraphData data)
		{
			List<string> retList = new List<string>();

			// Values are read in strides of rowCount, e.g. 12 values over 3 range items give
			// rowCount 4, and column 0 takes indices 0, 4 and 8.
			int rowCount = data.NumDatas.Count / data.RangeItemList.Count;

			for (int x = dataColIndex; x < data.NumDatas.Count; x += rowCount)
			{
				retList.Add(data.NumDatas[x]);
			}

			return retList;
		}
	}

}
