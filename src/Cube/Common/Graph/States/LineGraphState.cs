/*
 * Line graph settings. The constructor removes the direction choice and adds the line and marker
 * options. UniqueChartSetting picks Line or Point for each series from those options and keeps the
 * matching custom legend item in step.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace TelbeRo.Cube.Common.Graph.States
{
	/// <summary>
	/// 折れ線グラフ描画状態
	/// </summary>
	internal class LineGraphState : GraphState
	{
		public LineGraphState()
		{
			// 折れ線は横向きにできない。線と頂点の印の表示を選べる
			AttrFlag = (AttrFlag & ~AttributeFlag.SelectGraphDirection) | AttributeFlag.LineMarker;
		}

		protected override void UniqueChartSetting(Chart chart, GraphData data, Font font)
		{
			for (int seriesIndex = 0; seriesIndex < chart.Series.Count; seriesIndex++)
			{
				Series series = chart.Series[seriesIndex];
				// Legend items are matched to series by index, so CustomItems needs at least as
				// many items as there are series.
				LegendItem legendItem = chart.Legends[0].CustomItems[seriesIndex];

				// Point draws markers only, which is what hiding the line means.
				series.ChartType = data.LineVisible ? SeriesChartType.Line : SeriesChartType.Point;
				legendItem.ImageStyle = data.LineVisible ? LegendImageStyle.Line : LegendImageStyle.Marker;
				if (!data.LineVisible && !data.MarkerVisible)
				{
					// 線も印も表示しないときは、透明な線にする
					series.ChartType = SeriesChartType.Line;
					series.Color = Color.Transparent;
					series.MarkerStyle = MarkerStyle.None;
					legendItem.ImageStyle = LegendImageStyle.Line;
					legendItem.Color = Color.Transparent;
				}
				else if (data.MarkerVisible)
				{
					series.MarkerStyle = MarkerStyle.Circle;
					// The series and the legend get the same marker size so the legend matches the
					// plot.
					series.MarkerSize = 20;
					legendItem.MarkerStyle = MarkerStyle.Circle;
					legendItem.MarkerSize = 20;
					legendItem.MarkerBorderColor = Color.Transparent;
				}
			}
		}
	}
}
