/*
 * Bar graph settings on top of GraphState. The constructor turns on the bar width and inside-value
 * options. UniqueChartSetting sets each series to horizontal Bar or vertical Column and sets its
 * value labels and bar width, plus a hatch per series for the one-colour flat pattern.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// 棒グラフ描画状態
	/// </summary>
	internal class BarGraphState : GraphState
	{
		public BarGraphState()
		{
			// 棒グラフは棒の太さと、棒の中の値の表示を選べる
			AttrFlag |= AttributeFlag.BarType | AttributeFlag.ShowDataInside;
		}

		protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
			for (int seriesIndex = 0; seriesIndex < chart.Series.Count; seriesIndex++)
			{
				Series series = chart.Series[seriesIndex];
				// Bar draws horizontal bars and Column vertical ones.
				series.ChartType = HorizontalGraph ? SeriesChartType.Bar : SeriesChartType.Column;

				series.IsValueShownAsLabel = data.DataInsideVisible;
				series.Font = font;
				if (data.DataInsideVisible)
				{
					// #VALY is the chart keyword for the point's Y value, shown here with
					// GraphData.FormatString.
					series.Label = "#VALY{" + GraphData.FormatString + "}";
				}

				if (data.BarWidth == GraphData.BarWidthType.Thin)
				{
					// PointWidth is the chart's custom property for bar width as a share of the
					// category spacing.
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

				// １色パターンの平面では、系列をハッチングで分ける (凡例も同じ模様にする)
				if (data.ColorPattern == GraphData.ColorType.Type1 && !data.ThreeDimension)
				{
					// Cycles through 11 hatch patterns, so series 0 and 11 share one; the legend
					// item at the same index gets the same hatch, so Legends[0].CustomItems needs
					// an item per series.
					series.BackHatchStyle = GraphData.HatchingPattern[seriesIndex % 11];
					chart.Legends[0].CustomItems[seriesIndex].BackHatchStyle = series.BackHatchStyle;
				}
			}
		}
	}
}
